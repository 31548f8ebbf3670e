-- TAKBİS rows of tests/Data/Architectural/M-118230041-A.gml: main property 118230041 (block 101, parcel 12, neighbourhood 501, plan 77_PROJE1), its independent sections 1 and 2 in block A.
INSERT INTO alanlar VALUES (501, '101', '12', 118230041, 77, '2023-05-14', 'PROJE1', 118230042, '1', 'A', '1'), (501, '101', '12', 118230041, 77, '2023-05-14', 'PROJE1', 118230043, '2', 'A', '2');
