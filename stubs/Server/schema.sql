-- clients, contracts, quotations (scenes 5 welnetro, 14 welnetro1, 20 合約執行進度, 29 工程材料表; read by 11-13, 19-28, 30-33)
-- 客戶: one row per client (甲方). 客戶名稱 is the name every "甲方"/"採購甲方讀取"/"合約甲方" list shows and sends back.
CREATE TABLE 客戶 (
  客戶名稱 TEXT PRIMARY KEY,
  客戶代號 TEXT,            -- the A part of a contract number "B-A D-N"
  負責人 TEXT,
  地址 TEXT,
  電話 TEXT,
  排序 INTEGER DEFAULT 0
);
-- 合約: one row per contract (and its quotation header). 合約號 "B-A D-N", e.g. "HX-TPC 20230301-001".
CREATE TABLE 合約 (
  合約號 TEXT PRIMARY KEY,
  甲方 TEXT NOT NULL,          -- 客戶.客戶名稱
  工程名稱 TEXT,              -- project name, Chinese (繁/簡)
  工程名稱英 TEXT,            -- project name, English/Indonesian
  工程地點 TEXT,
  公司名稱 TEXT,              -- our company (B side)
  公司負責人 TEXT,
  公司地址 TEXT,
  立約日期 TEXT,              -- yyyy/MM/dd
  合約工期 INTEGER,           -- days
  含稅總價 REAL DEFAULT 0,     -- contract total incl. tax (工程總價)
  未稅總價 REAL DEFAULT 0,     -- excl. tax
  追加減 REAL DEFAULT 0,       -- additions/deductions
  材料成本 REAL DEFAULT 0,     -- material cost budget (scene 24)
  預付款 REAL DEFAULT 0,       -- payment stages 1-5 (instalments 一..五)
  到貨款 REAL DEFAULT 0,
  施工款 REAL DEFAULT 0,
  驗收款 REAL DEFAULT 0,
  保留款 REAL DEFAULT 0,
  簽回 INTEGER,               -- contract signed back: 1, else NULL/0
  報價狀態 TEXT DEFAULT '待審', -- quotation: 待審 (pending, scene 5) / 放行 (released) / 作廢 (void)
  驗收開始 TEXT,              -- yyyy/MM/dd or NULL
  驗收完成 TEXT,              -- yyyy/MM/dd or NULL (scene 26 驗收修改 PA3)
  驗收結果 TEXT,              -- NULL = not accepted (scene 26 驗收修改 PA4 "1")
  保固月數 INTEGER,            -- warranty months or NULL (驗收修改 PA6)
  驗收備註 TEXT,              -- sales acceptance remark (驗收修改 PA5)
  工地驗收備註 TEXT,          -- site remark (工地驗收修改 PA8)
  工程主管 TEXT,              -- engineering/acceptance supervisor (驗收主管修改, 執行主管下拉 names)
  結案 INTEGER DEFAULT 0,      -- 1 = closed (scene 22 合約結案)
  結案備註 TEXT               -- closing remark (scene 25 合約結案修改)
);
-- 合約報價係數: the quotation coefficients of a contract (scene 5 edits 係數值 with 合約係數修改).
CREATE TABLE 合約報價係數 (
  係數編號 INTEGER PRIMARY KEY,
  合約號 TEXT NOT NULL,
  係數名稱 TEXT NOT NULL,     -- 工資利潤, 材料係數, or a name used by 報價明細 材料係數名/工資利潤名/工資係數名
  係數值 TEXT NOT NULL,       -- numeric text
  單位 TEXT NOT NULL          -- "%" or "RP"
);
-- 報價內容: quotation summary lines (scene 5/14 "報價內容").
CREATE TABLE 報價內容 (
  合約號 TEXT NOT NULL,
  項次 INTEGER NOT NULL,
  標記 TEXT DEFAULT '',
  說明 TEXT NOT NULL,         -- e.g. "管理費 5%", "小計(未稅) Subtotal(Excluding Tax)", "稅金 10% Tax", "總計 Total"
  單位 TEXT DEFAULT '',
  數量 TEXT DEFAULT '0',
  單價 TEXT DEFAULT '0',
  金額 TEXT DEFAULT '0',
  備註 TEXT DEFAULT '',
  連結 TEXT DEFAULT '',       -- = 報價明細.連結 of the detail row whose amount is its unit price
  PRIMARY KEY (合約號, 項次)
);
-- 報價明細: quotation detail lines = the contract's material/labour lines (scenes 5/14 "報價明細", 29 合約驗收明細表).
CREATE TABLE 報價明細 (
  合約號 TEXT NOT NULL,
  項次 INTEGER NOT NULL,
  標記 TEXT DEFAULT '',       -- "*" = subtotal row
  品名 TEXT NOT NULL,
  品名英 TEXT DEFAULT '',
  規格 TEXT DEFAULT '',
  單位 TEXT DEFAULT '',
  備註 TEXT DEFAULT '',
  數量 REAL DEFAULT 0,
  工資單價 REAL DEFAULT 0,
  材料單價 REAL DEFAULT 0,
  連結 TEXT DEFAULT '',
  材料係數名 TEXT DEFAULT '',
  工資利潤名 TEXT DEFAULT '',
  工資係數名 TEXT DEFAULT '',
  計算 INTEGER DEFAULT 0,      -- 0 = priced
  PRIMARY KEY (合約號, 項次)
);
