// Stand-in for the SharpMap members that PlumGen calls: coordinate systems and transformations,
// handed on to ProjNET.
using ProjNet.CoordinateSystems.Transformations;

namespace SharpMap.CoordinateSystems
{
    public interface ICoordinateSystem
    {
        ProjNet.CoordinateSystems.CoordinateSystem Definition { get; }
    }

    public class CoordinateSystem : ICoordinateSystem
    {
        public CoordinateSystem(ProjNet.CoordinateSystems.CoordinateSystem definition)
        {
            Definition = definition;
        }

        public ProjNet.CoordinateSystems.CoordinateSystem Definition { get; }
    }
}

namespace SharpMap.CoordinateSystems.Transformations
{
    public interface ICoordinateTransformation
    {
        MathTransform MathTransform { get; }
    }

    public class CoordinateTransformationFactory
    {
        public ICoordinateTransformation CreateFromCoordinateSystems(ICoordinateSystem sourceCS, ICoordinateSystem targetCS) =>
            new CoordinateTransformation(new ProjNet.CoordinateSystems.Transformations.CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(sourceCS.Definition, targetCS.Definition).MathTransform);

        private class CoordinateTransformation : ICoordinateTransformation
        {
            public CoordinateTransformation(MathTransform mathTransform)
            {
                MathTransform = mathTransform;
            }

            public MathTransform MathTransform { get; }
        }
    }
}
