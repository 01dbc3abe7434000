-- The MySQL database (connection string "MySQL") that Utils reads through ODBC: the columns its queries use.
CREATE TABLE IF NOT EXISTS tab_utente (user_name VARCHAR(255) NOT NULL);
CREATE TABLE IF NOT EXISTS tab_anagrafica (user_name VARCHAR(255) NOT NULL);
CREATE TABLE IF NOT EXISTS tab_modalita_servizi (Comune VARCHAR(255) NOT NULL, gestore_name VARCHAR(255) NOT NULL);
