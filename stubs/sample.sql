-- Sample rows of the stand-in server's database: sqlite3 www/database.gdb < ../Dbasic/schema.sql
-- then sqlite3 www/database.gdb < sample.sql. Columns as in the schema.
INSERT INTO Main VALUES ('Pocket Notes', '1.2', 'Quick notes', 'APP001', 'DEV01', '', 'Lime Software', 'http://www.lime.example', '', '', 'Write notes fast.<br>Sync them later.', '', '', 'http://downloads.example/apps/notes.cab', 'http://downloads.example/shots/notes.png');
INSERT INTO Main VALUES ('Lime Calc', '2.0', 'Calculator', 'APP002', 'DEV01', '', 'Lime Software', 'http://www.lime.example', '', '', 'A scientific calculator.', '', '', 'http://downloads.example/apps/calc.cab', '');
INSERT INTO Main VALUES ('Trail Map', '0.9', 'Offline maps', 'APP003', 'DEV02', '', 'Hiker Tools', '', '', '', 'Maps for walks.<br>No network needed.', '', '', 'http://downloads.example/apps/trail.cab', 'http://downloads.example/shots/trail.png');
INSERT INTO Main VALUES ('Tiny Timer', '1.0', 'Kitchen timer', 'APP004', 'DEV03', '', 'Clockwork', 'http://clockwork.example', '', '', 'Counts down.', '', '', 'http://downloads.example/apps/timer.cab', '');
INSERT INTO Main VALUES ('Word Pad Plus', '3.1', 'Text editor', 'APP005', 'DEV04', '', 'Quill', 'http://www.quill.example', '', '', 'Edit text files.', '', '', 'http://downloads.example/apps/wordpad.cab', '');
INSERT INTO Main VALUES ('Sky Watch', '1.5', 'Star chart', 'APP006', 'DEV02', '', 'Hiker Tools', '', '', '', 'See the stars at night.', '', '', 'http://downloads.example/apps/sky.cab', '');
INSERT INTO Main VALUES ('Budget Book', '2.2', 'Money tracker', 'APP007', 'DEV05', '', 'Coins Ltd', 'http://coins.example', '', '', 'Track what you spend.', '', '', 'http://downloads.example/apps/budget.cab', '');
INSERT INTO Main VALUES ('Sudoku Go', '1.1', 'Puzzle game', 'APP008', 'DEV06', '', 'Grid Games', 'http://www.grid.example', '', '', 'Number puzzles.', '', '', 'http://downloads.example/apps/sudoku.cab', '');
INSERT INTO Main VALUES ('Lime Clock', '1.0', 'World clock', 'APP009', 'DEV01', '', 'Lime Software', 'http://www.lime.example', '', '', 'Times around the world.', '', '', 'http://downloads.example/apps/clock.cab', '');
INSERT INTO Main VALUES ('Flash Cards', '1.3', 'Learning', 'APP010', 'DEV07', '', 'Study Co', '', '', '', 'Learn with cards.', '', '', 'http://downloads.example/apps/cards.cab', '');
