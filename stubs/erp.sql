-- Stand-in for the ERP's Oracle database: small tables and the routines that the module calls.
CREATE TABLE empgrupo (cod text PRIMARY KEY, series boolean);
CREATE TABLE gaart (empgrupo_cod text, cod text, precio numeric, series boolean, PRIMARY KEY (empgrupo_cod, cod));
-- Discount in percent of a customer (V) or supplier (C).
CREATE TABLE ggclipr (empgrupo_cod text, tip_vc text, cod numeric, dto numeric, PRIMARY KEY (empgrupo_cod, tip_vc, cod));
CREATE TABLE gaalm (empgrupo_cod text, gaart_cod text, gaalmnom_cod text, stotal numeric, resto_ord numeric, resto_cte numeric, PRIMARY KEY (empgrupo_cod, gaart_cod, gaalmnom_cod));

INSERT INTO empgrupo VALUES ('01', true), ('02', false);
INSERT INTO gaart VALUES ('01', 'A1', 10, true), ('01', 'A2', 25.5, false), ('02', 'B1', 4.2, false);
INSERT INTO ggclipr VALUES ('01', 'V', 100, 10), ('01', 'C', 200, 5), ('02', 'V', 300, 2.5);
INSERT INTO gaalm VALUES ('01', 'A1', 'AL1', 120, 20, 15), ('01', 'A2', 'AL2', 8, NULL, 2), ('02', 'B1', 'AL1', 50, 0, 0);

-- Thirty parameters in the order of the ERP's function; the net price reads the named ones.
CREATE FUNCTION dame_precio_neto(p_empgrupo_cod text, text, p_tip_vc text, text, numeric, text, text, numeric, numeric, text, numeric, numeric,
  p_gaart_cod text, numeric, numeric, numeric, text, numeric, text, text, text, p_ggclipr_cod numeric, text, date, text, text, text, numeric, text, text)
  RETURNS numeric LANGUAGE sql AS $$
  SELECT round(a.precio * (100 - coalesce(c.dto, 0)) / 100, 4) FROM gaart a
    LEFT JOIN ggclipr c ON c.empgrupo_cod = a.empgrupo_cod AND c.tip_vc = p_tip_vc AND c.cod = p_ggclipr_cod
  WHERE a.empgrupo_cod = p_empgrupo_cod AND a.cod = p_gaart_cod $$;

CREATE SCHEMA cs_integ_api_pkg;
CREATE PROCEDURE cs_integ_api_pkg.dame_gaart(p_empgrupo_cod text, p_gaart_cod text, p_gaalmnom_cod text,
  OUT p_stotal numeric, OUT p_resto_ord numeric, OUT p_resto_cte numeric) LANGUAGE sql AS $$
  SELECT s.stotal, s.resto_ord, s.resto_cte FROM (SELECT) x
    LEFT JOIN gaalm s ON s.empgrupo_cod = p_empgrupo_cod AND s.gaart_cod = p_gaart_cod AND s.gaalmnom_cod = p_gaalmnom_cod $$;

-- 0 with series, 1 without, 2 item unknown in the group (or, given a warehouse, no row there); NULL for an unknown group.
CREATE SCHEMA cs_integ_api_verif_pkg;
CREATE PROCEDURE cs_integ_api_verif_pkg.verif_empgrupo(p_empgrupo_cod text, OUT p_verif numeric) LANGUAGE sql AS $$
  SELECT (SELECT CASE WHEN series THEN 0 ELSE 1 END FROM empgrupo WHERE cod = p_empgrupo_cod) $$;
CREATE FUNCTION cs_integ_api_verif_pkg.verif(p_empgrupo_cod text, p_gaart_cod text, p_gaalmnom_cod text) RETURNS numeric LANGUAGE sql AS $$
  SELECT (SELECT coalesce((SELECT CASE WHEN a.series THEN 0 ELSE 1 END FROM gaart a WHERE a.empgrupo_cod = p_empgrupo_cod AND a.cod = p_gaart_cod
    AND (p_gaalmnom_cod IS NULL OR EXISTS (SELECT FROM gaalm s WHERE s.empgrupo_cod = p_empgrupo_cod AND s.gaart_cod = p_gaart_cod AND s.gaalmnom_cod = p_gaalmnom_cod))), 2)
  FROM empgrupo WHERE cod = p_empgrupo_cod) $$;
CREATE PROCEDURE cs_integ_api_verif_pkg.verif_gaart(p_empgrupo_cod text, p_gaart_cod text, OUT p_verif numeric) LANGUAGE sql AS $$
  SELECT cs_integ_api_verif_pkg.verif(p_empgrupo_cod, p_gaart_cod, NULL) $$;
CREATE PROCEDURE cs_integ_api_verif_pkg.verif_gaalm(p_empgrupo_cod text, p_gaart_cod text, p_gaalmnom_cod text, OUT p_verif numeric) LANGUAGE sql AS $$
  SELECT cs_integ_api_verif_pkg.verif(p_empgrupo_cod, p_gaart_cod, p_gaalmnom_cod) $$;
