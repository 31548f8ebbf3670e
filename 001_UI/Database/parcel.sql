-- TAKBİS parcel database (UI.Validation.SYDAVEL.Constants.PARCEL_DATABASE_PATH): one row per parcel.
CREATE TABLE parsel (
	mahalleid INTEGER,
	kimlikno INTEGER,
	zeminref INTEGER,
	adano TEXT,
	parselno TEXT
);
