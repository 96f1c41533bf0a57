-- The designers' local cache database (AppCache/cache.db), run on each open.
CREATE TABLE IF NOT EXISTS t_label (label_id INTEGER PRIMARY KEY AUTOINCREMENT, label_name TEXT NOT NULL, paper_data TEXT);
CREATE TABLE IF NOT EXISTS t_print_setup (setup_id INTEGER PRIMARY KEY AUTOINCREMENT, tenant_id INTEGER NOT NULL, branch_id INTEGER NOT NULL, setup_name TEXT NOT NULL, setup_data TEXT);
