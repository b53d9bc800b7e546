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
-- warehouses, materials, specs, authorisation codes, requisitions (scenes 11 telretra, 12 chingo核准; materials/warehouses read by 30-33)
-- 倉庫: 倉名讀取 lists 倉名; 倉儲資料 (PA22 = 倉名) answers [倉庫編號, 倉名]; telretra stores [1] on header and lines.
CREATE TABLE 倉庫 (
  倉庫編號 TEXT PRIMARY KEY,  -- e.g. W01
  倉名 TEXT NOT NULL UNIQUE,
  地點 TEXT DEFAULT ''
);
-- 授權碼: codes that let a requisition / warehouse document start without a contract (授權碼驗證 answers "有").
CREATE TABLE 授權碼 (
  授權碼 TEXT PRIMARY KEY,
  已使用 INTEGER DEFAULT 0,   -- 1 = used (scene 33 授權使用); a used code is no longer valid
  備註 TEXT DEFAULT ''
);
-- 物料群組: groups under the ten category words (管材 電線 電料 槽架 建材 五金 設備 工具 日用 其他).
CREATE TABLE 物料群組 (
  群組編號 TEXT PRIMARY KEY,  -- e.g. G01 (物料群組 [0] → PA12 of 物料清單)
  類別 TEXT NOT NULL,        -- one of the ten category words (PA10)
  群組名稱 TEXT NOT NULL,    -- 繁體中文
  群組名稱英 TEXT DEFAULT '',
  群組名稱印 TEXT DEFAULT '',
  圖片 TEXT DEFAULT ''       -- base64 PNG/JPEG, "" = none
);
-- 物料: one material of a group. 物料清單 answers [物料編號, 物料代號, 品名, 單位, 物料代號, 圖片版本];
-- 物料規格讀取 (PA14 = 物料代號) answers [圖片版本, 物料代號, 物料編號, 規格庫, 抬頭代號].
CREATE TABLE 物料 (
  物料代號 TEXT PRIMARY KEY,  -- key of the material (M001)
  物料編號 TEXT NOT NULL,     -- catalogue number (PVC-A)
  群組編號 TEXT NOT NULL,     -- 物料群組.群組編號
  品名 TEXT NOT NULL,
  品名英 TEXT DEFAULT '',
  品名印 TEXT DEFAULT '',
  單位 TEXT DEFAULT '',
  規格庫 TEXT NOT NULL,       -- SQLB03..SQLB08 = 3..8 spec columns
  抬頭代號 TEXT NOT NULL,     -- 物料規格抬頭.抬頭代號
  圖片 TEXT DEFAULT '',       -- base64 picture, cached by the client as image/<物料代號>_<圖片版本>.jpg
  圖片版本 TEXT DEFAULT '1'
);
-- 物料規格抬頭: spec column headers per language (繁體中文 / English / Indonesian); 簡體中文 reads 繁體中文.
CREATE TABLE 物料規格抬頭 (
  抬頭代號 TEXT NOT NULL,
  語言 TEXT NOT NULL,
  欄1 TEXT DEFAULT '', 欄2 TEXT DEFAULT '', 欄3 TEXT DEFAULT '', 欄4 TEXT DEFAULT '',
  欄5 TEXT DEFAULT '', 欄6 TEXT DEFAULT '', 欄7 TEXT DEFAULT '', 欄8 TEXT DEFAULT '',
  PRIMARY KEY (抬頭代號, 語言)
);
-- 物料規格: one orderable spec of a material; 料號 is the item number that requisition and warehouse lines keep.
CREATE TABLE 物料規格 (
  料號 TEXT PRIMARY KEY,      -- e.g. P0001 (物料規格 [15])
  物料代號 TEXT NOT NULL,     -- 物料.物料代號
  規格1 TEXT DEFAULT '', 規格2 TEXT DEFAULT '', 規格3 TEXT DEFAULT '', 規格4 TEXT DEFAULT '',
  規格5 TEXT DEFAULT '', 規格6 TEXT DEFAULT '', 規格7 TEXT DEFAULT '', 規格8 TEXT DEFAULT '',
  最大庫存量 REAL DEFAULT 0
);
-- 請購單: requisition header (scene 11 新增請購單 makes it, scene 12 approves it, Main's tray counts 審核人 = '').
CREATE TABLE 請購單 (
  請購單號 TEXT PRIMARY KEY,  -- CR-yyyyMMdd-NNN
  申請人 TEXT NOT NULL,
  申請日期 TEXT NOT NULL,     -- yyyy/MM/dd-HH:mm:ss
  合約號 TEXT DEFAULT '',     -- 合約.合約號, or the authorisation code when made without contract
  審核人 TEXT DEFAULT '',     -- '' = awaiting approval; approver name; '作廢-'+name = void
  審核日期 TEXT DEFAULT '',
  B方 TEXT DEFAULT '', A方 TEXT DEFAULT '', Dates TEXT DEFAULT '', Nos TEXT DEFAULT '',
  需求日期 TEXT DEFAULT '',   -- yyyy/MM/dd
  倉庫 TEXT DEFAULT '',       -- 倉庫.倉名 chosen on submit (倉儲修改)
  備註 TEXT DEFAULT '',
  加急 INTEGER DEFAULT 0      -- 1 = urgent approval (加急核准)
);
-- 請購單明細: requisition lines (明細表新增 / 明細表修改; scene 12 請購單審核明細表).
CREATE TABLE 請購單明細 (
  請購單號 TEXT NOT NULL,
  項次 TEXT NOT NULL,         -- "01", "02", ...
  品名 TEXT DEFAULT '',
  規格庫 TEXT DEFAULT '',
  單價 TEXT DEFAULT '',
  數量 NUMERIC DEFAULT 0,
  備註 TEXT DEFAULT '',
  倉庫 TEXT DEFAULT '',
  物料編號 TEXT DEFAULT '',
  物料代號 TEXT DEFAULT '',
  料號 TEXT DEFAULT ''        -- 物料規格.料號
);
-- purchase orders, payments, suppliers, signatures (scenes 13 採購, 17 採購一級核准, 18 採購二級核准, 23 採購單付款確認, 24 採購付款狀態報表, 39 供應商資料修改)
-- 供應商類別: supplier categories, per language (繁體中文 / English / Indonesian; 簡體中文 reads 繁體中文).
CREATE TABLE 供應商類別 (
  類別 TEXT PRIMARY KEY,
  類別英 TEXT DEFAULT '',
  類別印 TEXT DEFAULT ''
);
-- 供應商: the supplier master (供應商資料 answers [公司名稱, 地址, 電話, 傳真, 郵件]); bank/payee data changed by scene 39.
CREATE TABLE 供應商 (
  供應商編號 TEXT PRIMARY KEY,  -- e.g. S001
  公司名稱 TEXT NOT NULL,
  類別 TEXT DEFAULT '',         -- 供應商類別.類別
  地址 TEXT DEFAULT '', 電話 TEXT DEFAULT '', 傳真 TEXT DEFAULT '', 郵件 TEXT DEFAULT '',
  支付對象 TEXT DEFAULT '', 銀行名稱 TEXT DEFAULT '', 銀行支行 TEXT DEFAULT '', 銀行帳號 TEXT DEFAULT ''
);
-- 供應商資料修改: requested bank/payee changes. Main's tray (主頁供應商修改未核准) lists 狀態 = '待審' as
-- [供應商編號, 公司名稱 (from 供應商)]; scene 39 approves (核准: copied into 供應商) or rejects (否決).
CREATE TABLE 供應商資料修改 (
  供應商編號 TEXT NOT NULL,     -- 供應商.供應商編號
  支付對象 TEXT DEFAULT '', 銀行名稱 TEXT DEFAULT '', 銀行支行 TEXT DEFAULT '', 銀行帳號 TEXT DEFAULT '',
  申請人 TEXT DEFAULT '',
  申請日期 TEXT DEFAULT '',     -- yyyy/MM/dd
  狀態 TEXT DEFAULT '待審',     -- 待審 / 核准 / 否決
  審核日期 TEXT DEFAULT ''
);
-- 供應商商品: a supplier's last price of a material (written on level-one approval; read by 最近日期, 料號比對價格).
CREATE TABLE 供應商商品 (
  供應商編號 TEXT NOT NULL,
  料號 TEXT NOT NULL,           -- 物料規格.料號
  單價 REAL DEFAULT 0,
  日期 TEXT DEFAULT '',         -- yyyyMMdd (from the PO number)
  PRIMARY KEY (供應商編號, 料號)
);
-- 簽名檔: approvers' signatures for scenes 17/18 (簽名檔清單 [簽名人, 人員]; 人員 = Global.人員 preselects it).
CREATE TABLE 簽名檔 (
  簽名人 TEXT PRIMARY KEY,      -- name shown and stored on the PO (≥ 2 characters)
  人員 TEXT DEFAULT '',         -- the login's display name
  圖片 TEXT DEFAULT '',         -- base64 PNG
  排序 INTEGER DEFAULT 0
);
-- 系統預設值: settings; 項目 '採購二級核准基數' = the PO total (whole number) above which level two is needed.
CREATE TABLE 系統預設值 (
  項目 TEXT PRIMARY KEY,
  值 TEXT NOT NULL
);
-- 採購單控制表: purchase order header. PO number "PGS-PO20240510-001" (company PGS or HXI, yyyyMMdd at 6-13).
-- 狀態: 一級未核准 (scene 17 and Main's 主頁採購單一未核准) → 二級未核准 (scene 18, 主頁採購單二未核准) or 已核准;
-- 已核准 = shown in scenes 13, 23, 24; 作廢 = void. 出納: 0 unpaid / 1 paid (scene 23).
CREATE TABLE 採購單控制表 (
  採購單號 TEXT PRIMARY KEY,
  供應商編號 TEXT NOT NULL,     -- 供應商.供應商編號
  需求日期 TEXT DEFAULT '',     -- yyyy/MM/dd
  使用地點 TEXT DEFAULT '',
  申請人 TEXT DEFAULT '',
  申請日期 TEXT DEFAULT '',     -- yyyy/MM/dd
  合約號 TEXT DEFAULT '',       -- 合約.合約號 of the order, '' = none
  折扣 TEXT DEFAULT '0',        -- fraction, e.g. '0.05'
  PPN TEXT DEFAULT '0',         -- tax percent, e.g. '11'
  狀態 TEXT DEFAULT '一級未核准',
  一級核准人 TEXT DEFAULT '', 一級核准日期 TEXT DEFAULT '', 一級簽名 TEXT DEFAULT '', 一級核准碼 TEXT DEFAULT '',
  手工單號 TEXT DEFAULT '',
  二級核准人 TEXT DEFAULT '', 二級核准日期 TEXT DEFAULT '', 二級簽名 TEXT DEFAULT '', 二級核准碼 TEXT DEFAULT '',
  核准日期 TEXT DEFAULT '',     -- date of the final approval
  作廢人 TEXT DEFAULT '', 作廢日期 TEXT DEFAULT '',
  出納 INTEGER DEFAULT 0,
  出納日期 TEXT DEFAULT ''
);
-- 採購單明細表: purchase order lines; 品名/規格/picture come from 物料規格/物料 by 料號 (品名 here when not there).
CREATE TABLE 採購單明細表 (
  採購單號 TEXT NOT NULL,
  項次 TEXT NOT NULL,           -- "01", "02", ...
  料號 TEXT DEFAULT '',         -- 物料規格.料號
  品名 TEXT DEFAULT '',
  合約號 TEXT DEFAULT '',       -- contract the line is bought for, '' = none
  請購單號 TEXT DEFAULT '',     -- 請購單.請購單號 it came from
  數量 REAL DEFAULT 0,
  單價 REAL DEFAULT 0,
  金額 REAL DEFAULT 0,          -- 數量 × 單價
  備註 TEXT DEFAULT '',
  PRIMARY KEY (採購單號, 項次)
);
