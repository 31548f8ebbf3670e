-- Sample TAKBİS rows and polygons for the server stand-in's tests (tests/StubServer.cs).
INSERT INTO alanlar VALUES (501, '101', '12', 1001, 77, '2020-01-01', 'M-1001.gml', 1101, '3', 'A', '2');
INSERT INTO parsel VALUES (501, 1, 2001, '101', '12'), (501, 2, 2002, '101', '13');
INSERT INTO parselgeometri VALUES (2001, 'POLYGON ((0 0, 100 0, 100 100, 0 100, 0 0))'), (2002, 'POLYGON ((100 0, 200 0, 200 100, 100 100, 100 0))');
INSERT INTO mahallegeometri VALUES (501, 'POLYGON ((0 0, 200 0, 200 200, 0 200, 0 0))');
-- The parcel under the photogrammetric sample building (tests/Data/Photogrammetric/F-2101-A.gml).
INSERT INTO parsel VALUES (502, 3, 2101, '105', '7');
INSERT INTO parselgeometri VALUES (2101, 'POLYGON ((499990 4399990, 500030 4399990, 500030 4400030, 499990 4400030, 499990 4399990))');
