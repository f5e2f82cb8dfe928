-- Database objects of Sto_Move_Butsaalt (PostgreSQL form of the SQL Server ones src/ names).
CREATE TABLE tPartner(ID int PRIMARY KEY, Код text, Нэр text, Type int, bChecked int);
CREATE TABLE dwh_attribute_value(dim_object_id int, dimension_id int, value text, current int);
CREATE TABLE uUserWhs(UserID int, WhsID text, bEdit int, bConfirm int, is_for_action int, is_not_store_product int);
-- Warehouses: objects with 3681 (warehouse ID), 3682 (name), 3707 (country ID); rights from uUserWhs.
CREATE VIEW VSteWhs2 AS SELECT CAST(i.value AS int) WhsID, i.value WhsCode, n.value WhsName, c.value Choose1, 1 bChecked,
	u.UserID, u.bEdit, u.bConfirm, u.is_for_action, u.is_not_store_product
	FROM dwh_attribute_value i JOIN uUserWhs u ON u.WhsID=i.value
	LEFT JOIN dwh_attribute_value n ON n.dim_object_id=i.dim_object_id AND n.dimension_id=3682 AND n.current=1
	LEFT JOIN dwh_attribute_value c ON c.dim_object_id=i.dim_object_id AND c.dimension_id=3707 AND c.current=1
	WHERE i.dimension_id=3681 AND i.current=1;
CREATE TABLE digit(digit int);
CREATE TABLE product(id serial, barcode text PRIMARY KEY, name text, unit text DEFAULT 'ш');
CREATE TABLE import_price(product_id int, price numeric);
CREATE TABLE prop_group(id int PRIMARY KEY, Нэр text);
CREATE TABLE product_prop(product_id int, group_id int, value text);
-- Stock received into warehouses: one row per series.
CREATE TABLE receipt(id serial PRIMARY KEY, product_id int, warehouse_id int, date timestamp, quantity numeric, price numeric,
	revenue numeric, earn_information_num text, earn_information_date timestamp, days_left numeric, partner_id int);
-- Header. A line of an unsaved session creates a draft row; the real INSERT numbers the header, links those lines
-- and drops the draft.
CREATE SEQUENCE doc_no;
CREATE TABLE tSto_MoveButsaalt_Transaction(Дугаар int, SysDateTime timestamp, Огноо timestamp, PartnerID int, user_id int,
	Тайлбар text, CreatedUserID int, MainUserID int, LastUpdatedUserID int, LastUpdatedDateTime timestamp, bChecked int DEFAULT 0,
	ConfirmedUserID int, ConfirmedDateTime timestamp, full_id text, draft boolean DEFAULT false);
CREATE TABLE move_product_line(id serial PRIMARY KEY, full_id text, product_code text, barcode text, product_id int, quantity numeric,
	real numeric, note text, quantity_product int, revenue numeric, earn_information_num text, earn_information_date timestamp,
	days_left numeric, date timestamp, required_date_time timestamp, created_user_id int, edit_user_id int, edit_date_time timestamp);
CREATE VIEW tSto_MoveButsaalt_Line_Transaction AS SELECT id row_ID, coalesce(full_id,'') full_id FROM move_product_line;
-- Moves posted by confirming: they lower the warehouse's balance.
CREATE TABLE tSto_Move_Butsaalt_Transaction(id serial, full_id text, line_id int, product_id int, warehouse_id int, date timestamp,
	quantity numeric, price numeric, revenue numeric, earn_information_num text, earn_information_date timestamp, days_left numeric,
	created_user_id int, created_date_time timestamp DEFAULT LOCALTIMESTAMP);
CREATE VIEW VSto_MoveButsaalt AS SELECT Дугаар, Огноо, Тайлбар, CreatedUserID UserID, PartnerID, MainUserID Улсын, user_id, CreatedUserID,
	CASE WHEN bChecked=1 THEN 'Баталгаажсан' ELSE 'Баталгаажаагүй' END "Баталгаажсан төлөв", full_id
	FROM tSto_MoveButsaalt_Transaction WHERE NOT draft;

CREATE FUNCTION header_ins() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
	NEW.full_id := to_char(NEW.SysDateTime, 'YYYY-MM-DD"T"HH24:MI:SS.MS');
	NEW.Дугаар := nextval('doc_no');
	UPDATE move_product_line SET full_id=NEW.full_id WHERE full_id IS NULL AND required_date_time=NEW.SysDateTime AND created_user_id=NEW.CreatedUserID;
	DELETE FROM tSto_MoveButsaalt_Transaction WHERE draft AND SysDateTime=NEW.SysDateTime AND CreatedUserID=NEW.CreatedUserID;
	RETURN NEW;
END $$;
CREATE TRIGGER header_ins BEFORE INSERT ON tSto_MoveButsaalt_Transaction FOR EACH ROW WHEN (NOT NEW.draft) EXECUTE FUNCTION header_ins();
-- A deleted header takes its lines with it: by full_id, or the unsaved session's by time and creator.
CREATE FUNCTION header_del() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
	DELETE FROM move_product_line WHERE full_id=OLD.full_id OR full_id IS NULL AND required_date_time=OLD.SysDateTime AND created_user_id=OLD.CreatedUserID;
	RETURN NULL;
END $$;
CREATE TRIGGER header_del AFTER DELETE ON tSto_MoveButsaalt_Transaction FOR EACH ROW EXECUTE FUNCTION header_del();

-- Each product's balance in a warehouse on a date (receipts less posted moves) and its average cost.
CREATE FUNCTION get_balance(date timestamp, warehouse_id int, p3 int, p4 int, p5 int, p6 text)
RETURNS TABLE(product_id int, price numeric, debit numeric) LANGUAGE sql AS $$
	SELECT r.product_id, round(sum(r.quantity*r.price)/nullif(sum(r.quantity),0), 2), sum(r.quantity)-coalesce((SELECT sum(m.quantity)
		FROM tSto_Move_Butsaalt_Transaction m WHERE m.product_id=r.product_id AND m.warehouse_id=$2 AND m.date<=$1), 0)
	FROM receipt r WHERE r.warehouse_id=$2 AND r.date<=$1 GROUP BY r.product_id
$$;
-- The price units (receipt series) of the barcode's product in the warehouse, the partner's first.
CREATE FUNCTION pr_price_unit_list(warehouse_id int, partner_id int, barcode text)
RETURNS TABLE(id int, barcode text, revenue numeric, insert_date timestamp, name text, earn_information_num text,
	earn_information_date timestamp, days_left numeric) LANGUAGE sql AS $$
	SELECT r.id, p.barcode, r.revenue, r.date, p.name, r.earn_information_num, r.earn_information_date, r.days_left
	FROM product p JOIN receipt r ON r.product_id=p.id AND r.warehouse_id=$1 WHERE p.barcode=$3
	ORDER BY r.partner_id IS NOT DISTINCT FROM $2 DESC, r.date DESC, r.id
$$;
CREATE FUNCTION pr_price_for_product_move_butsaalt(barcode text, date timestamp, warehouse_id int) RETURNS TABLE(unit_value numeric)
LANGUAGE sql AS $$
	SELECT coalesce(sum(b.debit), 0) FROM product p JOIN get_balance($2, $3, NULL, NULL, NULL, '') b ON b.product_id=p.id WHERE p.barcode=$1
$$;
-- Inserts a line (id NULL; returns the new id) or updates line id (returns nothing). A line of an unsaved
-- session (full_id NULL) keeps a draft header keyed by required_date_time and created_user_id.
CREATE FUNCTION pr_move_line_manage_butsaalt(id int, num text, barcode text, quantity numeric, sum numeric, note text, date timestamp,
	full_id text, required_date_time timestamp, created_user_id int, currency_id int, revenue numeric, manufacturer text,
	production_date timestamp, days_left numeric) RETURNS SETOF int LANGUAGE sql AS $$
	INSERT INTO tSto_MoveButsaalt_Transaction(SysDateTime, CreatedUserID, draft) SELECT $9, $10, true WHERE $1 IS NULL AND $8 IS NULL
		AND NOT EXISTS(SELECT 1 FROM tSto_MoveButsaalt_Transaction h WHERE h.SysDateTime=$9 AND h.CreatedUserID=$10);
	UPDATE move_product_line SET product_code=$2, barcode=$3, product_id=(SELECT p.id FROM product p WHERE p.barcode=$3), quantity=$4,
		real=$5, note=$6, quantity_product=$11, revenue=$12, earn_information_num=$13, earn_information_date=$14, days_left=$15 WHERE id=$1;
	INSERT INTO move_product_line(full_id, product_code, barcode, product_id, quantity, real, note, date, required_date_time, created_user_id,
		quantity_product, revenue, earn_information_num, earn_information_date, days_left)
	SELECT $8, $2, $3, (SELECT p.id FROM product p WHERE p.barcode=$3), $4, $5, $6, $7, $9, $10, $11, $12, $13, $14, $15 WHERE $1 IS NULL
	RETURNING id;
$$;
-- Result columns whose names pass PostgreSQL's 63-byte limit on identifiers; the listener sends them under full_name.
CREATE TABLE column_name(name text PRIMARY KEY, full_name text);
INSERT INTO column_name VALUES ('to_remainder_sum', 'Хүлээгдэж буй агуулахын үлдэгдэл дүн'),
	('unconfirmed_date', 'Баталгаажуулалт хүчингүй болгосон огноо'), ('unconfirmed_user', 'Баталгаажуулалт хүчингүй болгосон хэрэглэгч');
-- The lines of a document by full_id, or of an unsaved session by its time and creator, with the balance of warehouse user_id.
CREATE FUNCTION sSto_MoveButsaalt_Select(full_id text, sysdatetime timestamp, userid int, user_id int)
RETURNS TABLE(id int, barcode text, quantity numeric, days_left numeric, earn_information_num text, "Мөр дугаар" bigint,
	"Бараа код" text, "Бараа код2" text, "Нэр" text, "Үнэ" numeric, "Үндсэн нэгж" text, "Баганын шилжилт" numeric,
	"Баганын шилжилт дүн" numeric, "Агуулахын шилжилт" numeric, "Агуулахын шилжилт дүн" numeric,
	"Өртөгдөж буй агуулахын үлдэгдэл" numeric, "Өртөгдөж буй агуулсвал" numeric, "Хүлээгдэж буй агуулахын үлдэгдэл" numeric,
	to_remainder_sum numeric, "Үүсгэсэн огноо" timestamp, "Үүсгэсэн хэрэглэгч" int, "Өөрчлөгдсөн огноо" timestamp,
	"Өөрчлөгдсөн хэрэглэгч" int, "Баталсан огноо" timestamp, "Баталсан хэрэглэгч" int, "Устгасан огноо" timestamp,
	"Устгасан хэрэглэгч" int, unconfirmed_date timestamp, unconfirmed_user int, "Тайлбар" text, "Системийн тайлбар" text,
	"PropValue1" text, "PropValue2" text) LANGUAGE sql AS $$
	SELECT l.id, l.barcode, l.quantity, l.days_left, l.earn_information_num, row_number() OVER (ORDER BY l.id), p.barcode, l.product_code,
		p.name, l.real, p.unit, l.quantity, l.quantity*l.real, m.q, m.q*l.real, b.debit, b.debit*b.price, b.debit-l.quantity,
		(b.debit-l.quantity)*b.price, l.date, l.created_user_id, l.edit_date_time, l.edit_user_id, h.ConfirmedDateTime, h.ConfirmedUserID,
		NULL::timestamp, NULL::int, CASE WHEN h.bChecked=3 THEN h.LastUpdatedDateTime END, CASE WHEN h.bChecked=3 THEN h.LastUpdatedUserID END,
		l.note, concat_ws(' ', l.earn_information_num, to_char(l.earn_information_date, 'YYYY-MM-DD')),
		(SELECT v.value FROM product_prop v WHERE v.product_id=l.product_id AND v.group_id=1),
		(SELECT v.value FROM product_prop v WHERE v.product_id=l.product_id AND v.group_id=2)
	FROM move_product_line l LEFT JOIN product p ON p.barcode=l.barcode
	LEFT JOIN tSto_MoveButsaalt_Transaction h ON h.full_id=l.full_id
	LEFT JOIN LATERAL (SELECT sum(t.quantity) q FROM tSto_Move_Butsaalt_Transaction t WHERE t.line_id=l.id) m ON true
	LEFT JOIN get_balance(coalesce(h.Огноо, LOCALTIMESTAMP), $4, NULL, NULL, NULL, '') b ON b.product_id=l.product_id
	WHERE l.full_id=$1 OR $1 IS NULL AND l.full_id IS NULL AND l.required_date_time=$2 AND l.created_user_id=$3
	ORDER BY l.id
$$;
CREATE FUNCTION sSto_GetPropGroupNames() RETURNS TABLE(Нэр text) LANGUAGE sql AS $$ SELECT g.Нэр FROM prop_group g ORDER BY g.id $$;
-- Posts the document's lines as moves out of its warehouse and marks it confirmed.
CREATE FUNCTION sSto_Move_Butsaalt_Confirm1(full_id text, userid int) RETURNS void LANGUAGE sql AS $$
	DELETE FROM tSto_Move_Butsaalt_Transaction t WHERE t.full_id=$1;
	INSERT INTO tSto_Move_Butsaalt_Transaction(full_id, line_id, product_id, warehouse_id, date, quantity, price, revenue,
		earn_information_num, earn_information_date, days_left, created_user_id)
	SELECT $1, l.id, l.product_id, h.user_id, h.Огноо, l.quantity, l.real, l.revenue, l.earn_information_num, l.earn_information_date,
		l.days_left, $2 FROM move_product_line l JOIN tSto_MoveButsaalt_Transaction h ON h.full_id=l.full_id WHERE l.full_id=$1;
	UPDATE tSto_MoveButsaalt_Transaction h SET bChecked=1, ConfirmedUserID=$2, ConfirmedDateTime=LOCALTIMESTAMP WHERE h.full_id=$1;
$$;
-- Takes the document's posted moves back.
CREATE FUNCTION sSto_Move_Butsaalt_UnConfirm1(full_id text, userid int) RETURNS void LANGUAGE sql AS $$
	DELETE FROM tSto_Move_Butsaalt_Transaction t WHERE t.full_id=$1;
$$;
