-- The designers' local cache database (AppCache/cache.db), run on each open.
CREATE TABLE IF NOT EXISTS t_label (label_id INTEGER PRIMARY KEY AUTOINCREMENT, label_name TEXT NOT NULL, paper_data TEXT);
