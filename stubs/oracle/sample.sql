-- Sample rows for the stand-in database.
INSERT INTO TBL_BIRIMLER VALUES (1, 'AD'), (2, 'KG');

INSERT INTO TBL_SINIF_BAGLANTILARI VALUES (0, 'GNL', 'Genel'), (1, 'MYV', 'Meyve'), (2, 'GYM', 'Giyim');

-- URUNID, KOD, ACIKLAMA, USTURUNKTRL, USTURUNID, BIRIMID, SINIFID, BOLUMKOD, REYONKOD, TIPKOD,
-- OZELKOD1, OZELKOD2, OZELKOD3, BEDENKOD, SEZONKOD, BIRIMCARPAN, STATU
INSERT INTO TBL_URUNLER VALUES
    (1, 'U001', 'Elma', 0, 0, 2, 1, 'GIDA', 'R1', 'T1', 'MEYVE', 'TAZE', 'A', '1', 'YAZ', 1, 1),
    (2, 'U002', 'Tisort', 0, 0, 1, 2, 'TEKSTIL', 'R2', 'T2', 'GIYIM', 'UST', 'B', '2', 'KIS', 1, 1),
    (3, 'U002-S', 'Tisort S', 2, 2, 1, 2, 'TEKSTIL', 'R2', 'T2', 'GIYIM', 'UST', 'B', '2', 'KIS', 1, 1),
    (4, 'U002-M', 'Tisort M', 2, 2, 1, 2, 'TEKSTIL', 'R2', 'T2', 'GIYIM', 'UST', 'C', '2', 'KIS', 1, 1),
    (5, 'U005', 'Peynir', 0, 0, 2, 0, 'GIDA', 'R3', 'T1', 'KAHVALTI''LIK', 'TAZE', 'A', '9', 'YAZ', 0.5, 1),
    (6, 'U006', 'Eski Urun', 0, 0, 1, 0, 'GIDA', 'R3', 'T1', 'MEYVE', 'TAZE', 'A', '1', 'YAZ', 1, 0);

-- One GRID 0 / SIRA 1 barcode a product; a second barcode of product 1 stays out of the look-ups.
INSERT INTO TBL_BARKODLAR VALUES
    (1, '8690000000011', 0, 1), (1, '8690000000012', 0, 2), (2, '8690000000028', 0, 1),
    (3, '8690000000035', 0, 1), (4, '8690000000042', 0, 1), (5, '8690000000059', 0, 1),
    (6, '8690000000066', 0, 1);
