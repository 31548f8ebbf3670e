-- Main property 2101 has independent sections 3001 (in the M- files) and 3002 (in no file).
INSERT INTO alanlar (AnaTasinmazZeminRef, BagimsizBolumZeminRef) VALUES (2101, 3001), (2101, 3002);
