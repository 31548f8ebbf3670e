-- TAKBİS district database (UI.Validation.SYDAVEL.Constants.DISTRICT_DATABASE_PATH): one row per independent section of a main property.
CREATE TABLE alanlar (
	MahalleRef INTEGER,
	AdaNo TEXT,
	ParselNo TEXT,
	AnaTasinmazZeminRef INTEGER,
	BelgeRef INTEGER,
	BelgeTarih TEXT,
	DosyaAdi TEXT,
	BagimsizBolumZeminRef INTEGER,
	BagimsizBolumNo TEXT,
	BagimsizBolumBlok TEXT,
	BagimsizBolumKat TEXT
);
