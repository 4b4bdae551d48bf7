-- The catalogue that the program downloads as database.gdb (SQLite). __main_loadinfo reads a
-- row by index (SELECT *), so the order of the columns counts; the FieldN columns are not read.
CREATE TABLE Main (
	Name TEXT,
	Version TEXT,
	ShortDesc TEXT,
	AppID TEXT,
	DevID TEXT,
	Field5 TEXT,
	Developer TEXT,
	Website TEXT,
	Field8 TEXT,
	Field9 TEXT,
	Description TEXT,
	Field11 TEXT,
	Field12 TEXT,
	CabURL TEXT,
	ScreenshotURL TEXT
);
