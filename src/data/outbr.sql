-- outbr.db3: the outbreaks that Modelling > Gaussian models, one row each. longitude and latitude
-- in WGS 84 degrees, h source height (m), q emission, speed wind speed (m/s), angle the compass
-- bearing the plume points to (0 north, 90 east), stab the dispersion class 1-6 (A-F) of asc.
CREATE TABLE outbreak(farm text, longitude real, latitude real, h real, q real, time text, temp real, rh real, speed real, angle real, stab integer);
INSERT INTO outbreak VALUES ('Sample farm', 18.8593, 46.9569, 0, 1000, '2026-01-01 12:00', 10, 70, 5, 90, 4);
