-- MySQL/MariaDB tables of the optional online server (config/mysql.conf: MYS=/MYD=/MYU=/MYP=).
-- s2s_prod: stock per shop, written by StocSync, read by the till's online product search (008 TabArticole).
CREATE TABLE IF NOT EXISTS s2s_prod (prod_id VARCHAR(50) NOT NULL, nume VARCHAR(250), gest_nume VARCHAR(100), gest_id VARCHAR(50),
  stoc DECIMAL(15,3) NOT NULL DEFAULT 0, brut DECIMAL(15,4) NOT NULL DEFAULT 0);
-- dormetro_ean: barcode catalogue read by NewProduct's online check.
CREATE TABLE IF NOT EXISTS dormetro_ean (barcode VARCHAR(50) NOT NULL, numeprodus VARCHAR(250), umtext VARCHAR(20), tvaval DECIMAL(15,2));
