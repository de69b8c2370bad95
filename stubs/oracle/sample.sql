-- Sample rows for the stand-in database: a small, consistent piece of the retail data that every
-- report reads, over 1-4 March 2024.
INSERT INTO TBL_BIRIMLER VALUES (1, 'AD'), (2, 'KG');

INSERT INTO TBL_SINIF_BAGLANTILARI VALUES (0, 'GNL', 'Genel'), (1, 'MYV', 'Meyve'), (2, 'GYM', 'Giyim');

-- Product 2 is a parent (USTURUNKTRL 0) with the children 3 and 4 (USTURUNKTRL 2); the others stand
-- alone (USTURUNKTRL 1); product 6 is passive.
-- URUNID, KOD, ACIKLAMA, USTURUNKTRL, USTURUNID, BIRIMID, SINIFID, BOLUMKOD, REYONKOD, TIPKOD,
-- OZELKOD1, OZELKOD2, OZELKOD3, BEDENKOD, SEZONKOD, BIRIMCARPAN, STATU
INSERT INTO TBL_URUNLER VALUES
    (1, 'U001', 'Elma', 1, 0, 2, 1, 'GIDA', 'R1', 'T1', 'MEYVE', 'TAZE', 'A', '1', 'YAZ', 1, 1),
    (2, 'U002', 'Tisort', 0, 0, 1, 2, 'TEKSTIL', 'R2', 'T2', 'GIYIM', 'UST', 'B', '2', 'KIS', 1, 1),
    (3, 'U002-S', 'Tisort S', 2, 2, 1, 2, 'TEKSTIL', 'R2', 'T2', 'GIYIM', 'UST', 'B', '2', 'KIS', 1, 1),
    (4, 'U002-M', 'Tisort M', 2, 2, 1, 2, 'TEKSTIL', 'R2', 'T2', 'GIYIM', 'UST', 'C', '2', 'KIS', 1, 1),
    (5, 'U005', 'Peynir', 1, 0, 2, 0, 'GIDA', 'R3', 'T1', 'KAHVALTI''LIK', 'TAZE', 'A', '9', 'YAZ', 0.5, 1),
    (6, 'U006', 'Eski Urun', 1, 0, 1, 0, 'GIDA', 'R3', 'T1', 'MEYVE', 'TAZE', 'A', '1', 'YAZ', 1, 0);

-- One GRID 0 / SIRA 1 barcode a product; a second barcode of product 1 stays out of the look-ups.
INSERT INTO TBL_BARKODLAR VALUES
    (1, '8690000000011', 0, 1), (1, '8690000000012', 0, 2), (2, '8690000000028', 0, 1),
    (3, '8690000000035', 0, 1), (4, '8690000000042', 0, 1), (5, '8690000000059', 0, 1),
    (6, '8690000000066', 0, 1);

-- Location 0 is the centre; stores 1 and 2 hang under the regional office 10; store 3 is closed.
-- LOKASYONNO, ACIKLAMA, ADRES, SINIF, TUR, DURUM, BAGLILOKASYON
INSERT INTO TBL_LOKASYONLAR VALUES
    (0, 'Merkez', 'Ankara', 'M', 0, 1, 0),
    (10, 'Bolge Mudurlugu', 'Izmir', 'B', 3, 1, 0),
    (1, 'Magaza Alsancak', 'Izmir', 'A', 1, 1, 10),
    (2, 'Magaza Bornova', 'Izmir', 'A', 1, 1, 10),
    (3, 'Magaza Kapali', 'Izmir', 'C', 1, 0, 10);

-- CARIID, KOD, UNVAN, STATU
INSERT INTO TBL_CARI VALUES
    (1, 'C001', 'Meyve Toptan A.S.', 1),
    (2, 'C002', 'Tekstil Ltd.', 1),
    (3, 'C003', 'Kapanmis Firma', 0);

-- Slip types: 1 purchase invoice, 26 purchase waybill, 6 purchase return, 8 wholesale, 3 wholesale
-- return, 25 transfer (GCKOD 1 in, 0 out). Movement 8 is cancelled.
-- URUNHAREKETID, URUNID, CARIID, FATURAID, FISTUR, FISTARIH, GCKOD, IPTAL, ONAY, SATIRTUR,
-- IRSALIYESATIR, REFHAREKETSATIR, BILLED, FFDURUMBASLIK, MIKTAR, CEVKAT, TUTAR, KDV, KDVTUTAR,
-- SATIRMASRAF, SATIRMASRAFKDV, MFINDIRIM, FFTUTAR, NETTUTAR, TOPLAM
INSERT INTO TBL_URUNHAREKETLERI VALUES
    (1, 1, 1, 1, 1, '2024-03-01', 1, 0, 1, 0, 1, 0, 1, 0, 100, 1, 500, 10, 50, 20, 2, 0, 10, 550, 520),
    (2, 1, 1, 0, 26, '2024-03-02', 1, 0, 1, 0, 1, 0, 0, 0, 50, 1, 300, 10, 30, 0, 0, 0, 0, 330, 300),
    (3, 1, 1, 2, 6, '2024-03-03', 0, 0, 1, 0, 1, 0, 1, 0, 10, 1, 50, 10, 5, 0, 0, 0, 0, 55, 50),
    (4, 1, 2, 3, 8, '2024-03-03', 0, 0, 1, 0, 1, 0, 1, 0, 20, 1, 160, 10, 16, 0, 0, 0, 0, 176, 160),
    (5, 1, 2, 4, 3, '2024-03-04', 1, 0, 1, 0, 1, 0, 1, 0, 5, 1, 40, 10, 4, 0, 0, 0, 0, 44, 40),
    (6, 1, 0, 0, 25, '2024-03-02', 1, 0, 1, 0, 1, 0, 0, 0, 30, 1, 150, 10, 0, 0, 0, 0, 0, 150, 150),
    (7, 1, 0, 0, 25, '2024-03-04', 0, 0, 1, 0, 1, 0, 0, 0, 12, 1, 60, 10, 0, 0, 0, 0, 0, 60, 60),
    (8, 1, 1, 5, 1, '2024-03-02', 1, 1, 1, 0, 1, 0, 1, 0, 999, 1, 9999, 10, 999, 0, 0, 0, 0, 0, 0),
    (9, 2, 2, 6, 1, '2024-03-01', 1, 0, 1, 0, 1, 0, 1, 0, 40, 1, 800, 20, 160, 0, 0, 0, 0, 960, 800),
    (10, 5, 2, 7, 1, '2024-03-02', 1, 0, 1, 0, 1, 0, 1, 0, 10, 2, 100, 10, 10, 0, 0, 0, 0, 110, 100);

-- Till lines in stores 1 and 2. A line counts as a sale for document type 1 with transaction type 0
-- and for document type 2 with transaction type 1; the other two pairs are returns.
-- URUNID, STORE_NO, TRANSACTION_DATE, DOCUMENT_TYPE, TRANSACTION_TYPE, AMOUNT, UNIT_PRICE,
-- LINE_TOTAL_VALUE, LINE_TOTL_DISCOUNT, LINE_TOTAL_VAT
INSERT INTO TBL_TRANSACTION_LINES VALUES
    (1, 1, '2024-03-01', 1, 0, 10, 8, 80, 5, 8),
    (1, 2, '2024-03-01', 1, 0, 6, 8, 48, 0, 4),
    (1, 1, '2024-03-02', 1, 1, 2, 8, 16, 1, 2),
    (1, 1, '2024-03-02', 2, 1, 4, 8, 32, 2, 3),
    (1, 2, '2024-03-02', 2, 0, 1, 8, 8, 0, 1),
    (3, 1, '2024-03-01', 1, 0, 3, 25, 75, 5, 10),
    (4, 2, '2024-03-02', 1, 0, 2, 25, 50, 0, 6),
    (2, 1, '2024-03-02', 1, 0, 1, 25, 25, 0, 3),
    (5, 2, '2024-03-01', 1, 0, 4, 15, 60, 0, 6);

-- Price changes: FDBID, BASTARIH, BITISTARIH
INSERT INTO TBL_FDB VALUES (1, '2024-03-01', '2024-03-10'), (2, '2024-02-01', '2024-02-10');

-- FDBAID, FDBID, URUNID, ALISFIYAT, KAR, ESKISF, YENISF, AKDV, SKDV, ALISMALIYET
INSERT INTO TBL_FDBA VALUES
    (1, 1, 1, 5, 40, 7, 8, 10, 10, 5.5),
    (2, 1, 2, 20, 25, 24, 25, 20, 20, 21),
    (3, 2, 1, 4.5, 40, 6.5, 7, 10, 10, 5);

-- Agreements: ANLASMAID, BASTARIH, BITISTARIH
INSERT INTO TBL_ANLASMALAR VALUES
    (1, '2024-02-15', '2024-03-31'), (2, '2024-03-03', '2024-03-03'), (3, '2024-04-01', '2024-04-30');

-- ANLASMAAYRID, ANLASMAID, URUNID, BIRIMFIYAT, KAR, NETNETFIYAT, NETFIYAT, KDV, MIKTAR
INSERT INTO TBL_ANLASMA_AYRINTI VALUES
    (1, 1, 1, 5, 40, 4.5, 4.8, 10, 100),
    (2, 1, 2, 20, 25, 18, 19, 20, 50),
    (3, 2, 1, 4.9, 40, 4.4, 4.6, 10, 10),
    (4, 3, 5, 9, 30, 8, 8.5, 10, 20);

-- Promotions, one of each kind at location 0; promotion 5 is a store's own.
-- AKSIYONID, BELGENO, ACIKLAMA, DURUM, LOKASYONNO, BASTARIH, BITISTARIH
INSERT INTO TBL_AKSIYON_FL VALUES
    (1, 'AK001', 'hsi mart', 1, 0, '2024-03-01', '2024-03-03'),
    (2, 'AK002', 'sms kampanya', -1, 0, '2024-03-02', '2024-03-05'),
    (3, 'AK003', 'insert urun', 0, 0, '2024-03-04', '2024-03-10'),
    (4, 'AK004', 'şok fiyat', 1, 0, '2024-02-20', '2024-03-03'),
    (5, 'AK005', 'magaza ozel', 1, 1, '2024-03-01', '2024-03-31'),
    (6, 'AK006', 'nisan', 2, 0, '2024-04-01', '2024-04-07');

-- AKSIYONAYRID, AKSIYONID, URUNID, AKSIYONSF, KAR, BIRIMFIYAT, ALISMALIYET, KDV, FFTUTAR
INSERT INTO TBL_AKSIYON_FL_AYRINTI VALUES
    (1, 1, 1, 7, 30, 8, 5, 10, 1.1),
    (2, 2, 2, 22, 20, 25, 20, 20, 2.4),
    (3, 3, 1, 7.5, 35, 8, 5, 10, 0),
    (4, 4, 5, 12, 25, 15, 10, 10, 1.1),
    (5, 5, 1, 6, 20, 8, 5, 10, 0),
    (6, 6, 2, 21, 15, 25, 20, 20, 0);

-- Service invoices are TUR 12; invoice 13 is cancelled, invoice 1 is a purchase.
-- FATURAID, FISNO, BELGENO, TARIH, HAREKETKOD, CARIID, TUR, IPTAL, TOPLAM, KDV, NETTOPLAM, ACIKLAMA
INSERT INTO TBL_FATURA VALUES
    (1, 'F001', 'B001', '2024-03-01', 'A1', 1, 1, 0, 500, 50, 550, 'Alim'),
    (11, 'F011', 'B011', '2024-03-02', 'H1', 1, 12, 0, 100, 20, 120, 'Nakliye'),
    (12, 'F012', 'B012', '2024-03-04', 'H2', 2, 12, 0, 50, 10, 60, 'Bakim'),
    (13, 'F013', 'B013', '2024-03-05', 'H1', 1, 12, 1, 70, 14, 84, 'Iptal');

-- AD, SOYAD, LOKASYONNO, CIKISTARIH
INSERT INTO TBL_SICILKART VALUES
    ('Ayse', 'Yilmaz', 1, NULL), ('Mehmet', 'Kaya', 1, NULL), ('Ali', 'Demir', 1, '2024-02-01'),
    ('Zeynep', 'Celik', 2, NULL);

-- Prices at a store, at its parent location and at location 0; the older price of product 1 at
-- store 1 gives way to the newer, and its unit 1 price stands beside its unit 2 prices.
-- URUNID, LOKASYONNO, TUR, ONCELIK, CARIID, BIRIMID, BASTARIH, BITISTARIH, FIYAT
INSERT INTO TBL_FIYATLAR VALUES
    (1, 1, 1, 1, 0, 2, '2023-01-01', '2023-12-31', 9),
    (1, 1, 1, 1, 0, 2, '2024-01-01', '2024-12-31', 12),
    (1, 1, 1, 1, 0, 1, '2023-06-01', '2024-12-31', 7),
    (1, 10, 1, 1, 0, 2, '2024-01-01', '2024-12-31', 11),
    (1, 0, 1, 1, 0, 2, '2024-01-01', '2024-12-31', 10),
    (2, 10, 1, 1, 0, 1, '2024-01-01', '2024-12-31', 21),
    (2, 0, 1, 1, 0, 1, '2024-01-01', '2024-12-31', 20),
    (5, 0, 1, 1, 0, 2, '2024-01-01', '2024-12-31', 30);
