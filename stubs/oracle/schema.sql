-- Stand-in for the retail program's Oracle tables: every table and column that the SQL in
-- src/OracleKutuphanem/DrabeDorIslemler.cs reads. Ids are integer, amounts and quantities numeric,
-- dates timestamp, codes varchar.
CREATE TABLE TBL_URUNLER (
    URUNID integer PRIMARY KEY,
    KOD varchar(30),
    ACIKLAMA varchar(100),
    USTURUNKTRL integer,
    USTURUNID integer,
    BIRIMID integer,
    SINIFID integer,
    BOLUMKOD varchar(30),
    REYONKOD varchar(30),
    TIPKOD varchar(30),
    OZELKOD1 varchar(30),
    OZELKOD2 varchar(30),
    OZELKOD3 varchar(30),
    BEDENKOD varchar(30),
    SEZONKOD varchar(30),
    BIRIMCARPAN numeric,
    STATU integer
);

CREATE TABLE TBL_BARKODLAR (
    URUNID integer,
    BARKOD varchar(30),
    GRID integer,
    SIRA integer
);

CREATE TABLE TBL_BIRIMLER (
    BIRIMID integer PRIMARY KEY,
    BIRIMKOD varchar(30)
);

CREATE TABLE TBL_SINIF_BAGLANTILARI (
    SINIFID integer PRIMARY KEY,
    SINIFKOD varchar(30),
    SINIFACIKLAMA varchar(100)
);

CREATE TABLE TBL_URUNHAREKETLERI (
    URUNHAREKETID integer PRIMARY KEY,
    URUNID integer,
    CARIID integer,
    FATURAID integer,
    FISTUR integer,
    FISTARIH timestamp,
    GCKOD integer,
    IPTAL integer,
    ONAY integer,
    SATIRTUR integer,
    IRSALIYESATIR integer,
    REFHAREKETSATIR integer,
    BILLED integer,
    FFDURUMBASLIK integer,
    MIKTAR numeric,
    CEVKAT numeric,
    TUTAR numeric,
    KDV numeric,
    KDVTUTAR numeric,
    SATIRMASRAF numeric,
    SATIRMASRAFKDV numeric,
    MFINDIRIM numeric,
    FFTUTAR numeric,
    NETTUTAR numeric,
    TOPLAM numeric
);

CREATE TABLE TBL_TRANSACTION_LINES (
    URUNID integer,
    STORE_NO integer,
    TRANSACTION_DATE timestamp,
    DOCUMENT_TYPE integer,
    TRANSACTION_TYPE integer,
    AMOUNT numeric,
    UNIT_PRICE numeric,
    LINE_TOTAL_VALUE numeric,
    LINE_TOTL_DISCOUNT numeric,
    LINE_TOTAL_VAT numeric
);

CREATE TABLE TBL_FDB (
    FDBID integer PRIMARY KEY,
    BASTARIH timestamp,
    BITISTARIH timestamp
);

CREATE TABLE TBL_FDBA (
    FDBAID integer PRIMARY KEY,
    FDBID integer,
    URUNID integer,
    ALISFIYAT numeric,
    KAR numeric,
    ESKISF numeric,
    YENISF numeric,
    AKDV numeric,
    SKDV numeric,
    ALISMALIYET numeric
);

CREATE TABLE TBL_ANLASMALAR (
    ANLASMAID integer PRIMARY KEY,
    BASTARIH timestamp,
    BITISTARIH timestamp
);

CREATE TABLE TBL_ANLASMA_AYRINTI (
    ANLASMAAYRID integer PRIMARY KEY,
    ANLASMAID integer,
    URUNID integer,
    BIRIMFIYAT numeric,
    KAR numeric,
    NETNETFIYAT numeric,
    NETFIYAT numeric,
    KDV numeric,
    MIKTAR numeric
);

CREATE TABLE TBL_AKSIYON_FL (
    AKSIYONID integer PRIMARY KEY,
    BELGENO varchar(30),
    ACIKLAMA varchar(100),
    DURUM integer,
    LOKASYONNO integer,
    BASTARIH timestamp,
    BITISTARIH timestamp
);

CREATE TABLE TBL_AKSIYON_FL_AYRINTI (
    AKSIYONAYRID integer PRIMARY KEY,
    AKSIYONID integer,
    URUNID integer,
    AKSIYONSF numeric,
    KAR numeric,
    BIRIMFIYAT numeric,
    ALISMALIYET numeric,
    KDV numeric,
    FFTUTAR numeric
);

CREATE TABLE TBL_CARI (
    CARIID integer PRIMARY KEY,
    KOD varchar(30),
    UNVAN varchar(100),
    STATU integer
);

CREATE TABLE TBL_FATURA (
    FATURAID integer PRIMARY KEY,
    FISNO varchar(30),
    BELGENO varchar(30),
    TARIH timestamp,
    HAREKETKOD varchar(30),
    CARIID integer,
    TUR integer,
    IPTAL integer,
    TOPLAM numeric,
    KDV numeric,
    NETTOPLAM numeric,
    ACIKLAMA varchar(100)
);

CREATE TABLE TBL_LOKASYONLAR (
    LOKASYONNO integer PRIMARY KEY,
    ACIKLAMA varchar(100),
    ADRES varchar(200),
    SINIF varchar(30),
    TUR integer,
    DURUM integer,
    BAGLILOKASYON integer
);

CREATE TABLE TBL_SICILKART (
    AD varchar(50),
    SOYAD varchar(50),
    LOKASYONNO integer,
    CIKISTARIH timestamp
);

CREATE TABLE TBL_FIYATLAR (
    URUNID integer,
    LOKASYONNO integer,
    TUR integer,
    ONCELIK integer,
    CARIID integer,
    BIRIMID integer,
    BASTARIH timestamp,
    BITISTARIH timestamp,
    FIYAT numeric
);
