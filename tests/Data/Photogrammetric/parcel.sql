-- TAKBİS row of the parcel the photogrammetric sample building (F-2101-A.gml) stands on.
INSERT INTO parsel VALUES (502, 3, 2101, '105', '7');
