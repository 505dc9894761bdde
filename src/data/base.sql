-- base.db3: dispersion classes, work grids and geometries of PlumGen.
-- asc holds one row per stability class (1-6 = Pasquill-Gifford A-F) for Gauss.GaussConc:
-- sigma y = a * t^alpha (crosswind), sigma z = b * t^beta (vertical), t = x / u in seconds.
-- The values are D. O. Martin's (1976) power-law fits of the Pasquill-Gifford curves (x < 1 km
-- branch, offset f left out), rewritten for travel time so that they equal those fits at u = 1 m/s.
CREATE TABLE asc(dispersionnumber integer, a real, alpha real, b real, beta real);
INSERT INTO asc VALUES (1, 0.44298, 0.894, 0.33208, 1.041);
INSERT INTO asc VALUES (2, 0.32443, 0.894, 0.03809, 1.149);
INSERT INTO asc VALUES (3, 0.21629, 0.894, 0.11281, 0.911);
INSERT INTO asc VALUES (4, 0.14142, 0.894, 0.22189, 0.725);
INSERT INTO asc VALUES (5, 0.10502, 0.894, 0.21525, 0.675);
INSERT INTO asc VALUES (6, 0.07071, 0.894, 0.08647, 0.740);
-- Work grids filled by Gauss.MaXDistEst and Gauss.ConCalc, emptied by Database.compress.
CREATE TABLE coordsx(x);
CREATE TABLE coordsy(y);
CREATE TABLE pxyc(c real, x, y);
-- Farms (typ 'farm', POINT) and plume outlines (typ 'plum', LINESTRING, species = label) as WKT.
CREATE TABLE geoms(typ text, species text, geom text);
