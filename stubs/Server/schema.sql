-- people and login (login, Main)
-- 人員: one row per person. 姓名 is the name every screen shows and sends (Global.人員, applicants, approvers,
-- contacts, signers). 帳號/密碼 only for people who log in (NULL otherwise); QR卡號 = the text of the person's QR card.
-- 級別: rank as two-digit text, smaller is higher ('00' top: scenes 17/18/36 compare Global.級別 with "00"; Main
-- int.Parses it and hides 供應商管理銀行修改審核 and its tray entry above 2). Screens show it as a number (CAST).
-- 部門: starts with its department digit (Main: Global.部門編號 = that digit; 3 = 管理部, the group view of cowchin).
CREATE TABLE 人員 (
  姓名 TEXT PRIMARY KEY,
  帳號 TEXT UNIQUE,
  密碼 TEXT,
  QR卡號 TEXT UNIQUE,
  級別 TEXT NOT NULL DEFAULT '05',
  部門 TEXT NOT NULL,             -- 部門.部門, e.g. '1業務部'
  職稱 TEXT,
  職稱英 TEXT, 處別 TEXT, 課別 TEXT, 組別 TEXT, -- English title; organisation units (處別/課別/組別 tables, scene 4)
  主管 TEXT,                      -- 人員.姓名 of the direct supervisor, or NULL
  英文名 TEXT,
  電話 TEXT,
  在職 INTEGER NOT NULL DEFAULT 1
);
-- 部門: departments; 部門編號 is the leading digit of 部門.
CREATE TABLE 部門 (
  部門 TEXT PRIMARY KEY,
  部門編號 INTEGER NOT NULL,
  部門名稱 TEXT NOT NULL
);
-- 權限: a person's permission row. 讀取 answers [人員, P1..P128, 級別, 部門] (131 values); a flag is INTEGER 0/1
-- (Main hides a button when the JSON number is 0). Indices Main reads: 1 資料庫, 5 業務, 6 採購, 7 財務, 8 工程,
-- 9 倉儲, 16 考勤明細表, 18 主管指定沖銷+特支費審核, 22 人事, 33 請購單申請, 34 請購單核准, 37 採購單二級核准,
-- 38 採購單查詢, 57 倉儲領料審核, 58 倉儲領料出庫, 64 特支費申請, 66 收款確認表, 68 財務單最高主管審核,
-- 69 倉儲單據狀態看板, 73 採購單一級核准, 78 採購單付款確認, 79 採購單付款狀態報表, 80 考勤打卡, 85 盤盈盤損申請,
-- 90 收款狀態報表, 100 門禁, 107 合約報價單審核, 108 工程_合約驗收控制表, 109 工程_合約結案控制表,
-- 116 合約報價單查詢, 123 合約請款控制表, 125 合約驗收控制表, 128 合約結案控制表; the others are not read.
CREATE TABLE 權限 (
  人員 TEXT PRIMARY KEY,          -- 人員.姓名
  P1 INTEGER NOT NULL DEFAULT 0,
  P2 INTEGER NOT NULL DEFAULT 0,
  P3 INTEGER NOT NULL DEFAULT 0,
  P4 INTEGER NOT NULL DEFAULT 0,
  P5 INTEGER NOT NULL DEFAULT 0,
  P6 INTEGER NOT NULL DEFAULT 0,
  P7 INTEGER NOT NULL DEFAULT 0,
  P8 INTEGER NOT NULL DEFAULT 0,
  P9 INTEGER NOT NULL DEFAULT 0,
  P10 INTEGER NOT NULL DEFAULT 0,
  P11 INTEGER NOT NULL DEFAULT 0,
  P12 INTEGER NOT NULL DEFAULT 0,
  P13 INTEGER NOT NULL DEFAULT 0,
  P14 INTEGER NOT NULL DEFAULT 0,
  P15 INTEGER NOT NULL DEFAULT 0,
  P16 INTEGER NOT NULL DEFAULT 0,
  P17 INTEGER NOT NULL DEFAULT 0,
  P18 INTEGER NOT NULL DEFAULT 0,
  P19 INTEGER NOT NULL DEFAULT 0,
  P20 INTEGER NOT NULL DEFAULT 0,
  P21 INTEGER NOT NULL DEFAULT 0,
  P22 INTEGER NOT NULL DEFAULT 0,
  P23 INTEGER NOT NULL DEFAULT 0,
  P24 INTEGER NOT NULL DEFAULT 0,
  P25 INTEGER NOT NULL DEFAULT 0,
  P26 INTEGER NOT NULL DEFAULT 0,
  P27 INTEGER NOT NULL DEFAULT 0,
  P28 INTEGER NOT NULL DEFAULT 0,
  P29 INTEGER NOT NULL DEFAULT 0,
  P30 INTEGER NOT NULL DEFAULT 0,
  P31 INTEGER NOT NULL DEFAULT 0,
  P32 INTEGER NOT NULL DEFAULT 0,
  P33 INTEGER NOT NULL DEFAULT 0,
  P34 INTEGER NOT NULL DEFAULT 0,
  P35 INTEGER NOT NULL DEFAULT 0,
  P36 INTEGER NOT NULL DEFAULT 0,
  P37 INTEGER NOT NULL DEFAULT 0,
  P38 INTEGER NOT NULL DEFAULT 0,
  P39 INTEGER NOT NULL DEFAULT 0,
  P40 INTEGER NOT NULL DEFAULT 0,
  P41 INTEGER NOT NULL DEFAULT 0,
  P42 INTEGER NOT NULL DEFAULT 0,
  P43 INTEGER NOT NULL DEFAULT 0,
  P44 INTEGER NOT NULL DEFAULT 0,
  P45 INTEGER NOT NULL DEFAULT 0,
  P46 INTEGER NOT NULL DEFAULT 0,
  P47 INTEGER NOT NULL DEFAULT 0,
  P48 INTEGER NOT NULL DEFAULT 0,
  P49 INTEGER NOT NULL DEFAULT 0,
  P50 INTEGER NOT NULL DEFAULT 0,
  P51 INTEGER NOT NULL DEFAULT 0,
  P52 INTEGER NOT NULL DEFAULT 0,
  P53 INTEGER NOT NULL DEFAULT 0,
  P54 INTEGER NOT NULL DEFAULT 0,
  P55 INTEGER NOT NULL DEFAULT 0,
  P56 INTEGER NOT NULL DEFAULT 0,
  P57 INTEGER NOT NULL DEFAULT 0,
  P58 INTEGER NOT NULL DEFAULT 0,
  P59 INTEGER NOT NULL DEFAULT 0,
  P60 INTEGER NOT NULL DEFAULT 0,
  P61 INTEGER NOT NULL DEFAULT 0,
  P62 INTEGER NOT NULL DEFAULT 0,
  P63 INTEGER NOT NULL DEFAULT 0,
  P64 INTEGER NOT NULL DEFAULT 0,
  P65 INTEGER NOT NULL DEFAULT 0,
  P66 INTEGER NOT NULL DEFAULT 0,
  P67 INTEGER NOT NULL DEFAULT 0,
  P68 INTEGER NOT NULL DEFAULT 0,
  P69 INTEGER NOT NULL DEFAULT 0,
  P70 INTEGER NOT NULL DEFAULT 0,
  P71 INTEGER NOT NULL DEFAULT 0,
  P72 INTEGER NOT NULL DEFAULT 0,
  P73 INTEGER NOT NULL DEFAULT 0,
  P74 INTEGER NOT NULL DEFAULT 0,
  P75 INTEGER NOT NULL DEFAULT 0,
  P76 INTEGER NOT NULL DEFAULT 0,
  P77 INTEGER NOT NULL DEFAULT 0,
  P78 INTEGER NOT NULL DEFAULT 0,
  P79 INTEGER NOT NULL DEFAULT 0,
  P80 INTEGER NOT NULL DEFAULT 0,
  P81 INTEGER NOT NULL DEFAULT 0,
  P82 INTEGER NOT NULL DEFAULT 0,
  P83 INTEGER NOT NULL DEFAULT 0,
  P84 INTEGER NOT NULL DEFAULT 0,
  P85 INTEGER NOT NULL DEFAULT 0,
  P86 INTEGER NOT NULL DEFAULT 0,
  P87 INTEGER NOT NULL DEFAULT 0,
  P88 INTEGER NOT NULL DEFAULT 0,
  P89 INTEGER NOT NULL DEFAULT 0,
  P90 INTEGER NOT NULL DEFAULT 0,
  P91 INTEGER NOT NULL DEFAULT 0,
  P92 INTEGER NOT NULL DEFAULT 0,
  P93 INTEGER NOT NULL DEFAULT 0,
  P94 INTEGER NOT NULL DEFAULT 0,
  P95 INTEGER NOT NULL DEFAULT 0,
  P96 INTEGER NOT NULL DEFAULT 0,
  P97 INTEGER NOT NULL DEFAULT 0,
  P98 INTEGER NOT NULL DEFAULT 0,
  P99 INTEGER NOT NULL DEFAULT 0,
  P100 INTEGER NOT NULL DEFAULT 0,
  P101 INTEGER NOT NULL DEFAULT 0,
  P102 INTEGER NOT NULL DEFAULT 0,
  P103 INTEGER NOT NULL DEFAULT 0,
  P104 INTEGER NOT NULL DEFAULT 0,
  P105 INTEGER NOT NULL DEFAULT 0,
  P106 INTEGER NOT NULL DEFAULT 0,
  P107 INTEGER NOT NULL DEFAULT 0,
  P108 INTEGER NOT NULL DEFAULT 0,
  P109 INTEGER NOT NULL DEFAULT 0,
  P110 INTEGER NOT NULL DEFAULT 0,
  P111 INTEGER NOT NULL DEFAULT 0,
  P112 INTEGER NOT NULL DEFAULT 0,
  P113 INTEGER NOT NULL DEFAULT 0,
  P114 INTEGER NOT NULL DEFAULT 0,
  P115 INTEGER NOT NULL DEFAULT 0,
  P116 INTEGER NOT NULL DEFAULT 0,
  P117 INTEGER NOT NULL DEFAULT 0,
  P118 INTEGER NOT NULL DEFAULT 0,
  P119 INTEGER NOT NULL DEFAULT 0,
  P120 INTEGER NOT NULL DEFAULT 0,
  P121 INTEGER NOT NULL DEFAULT 0,
  P122 INTEGER NOT NULL DEFAULT 0,
  P123 INTEGER NOT NULL DEFAULT 0,
  P124 INTEGER NOT NULL DEFAULT 0,
  P125 INTEGER NOT NULL DEFAULT 0,
  P126 INTEGER NOT NULL DEFAULT 0,
  P127 INTEGER NOT NULL DEFAULT 0,
  P128 INTEGER NOT NULL DEFAULT 0
);
-- common to many screens (Commands/Common.cs): maintenance flag and version (更新, 版本號), help-page counter
-- (說明顯示*), LINE/WhatsApp/Message notices (LINE_*; the sender is a stand-in that only stores the message).
CREATE TABLE 系統設定 (
  編號 INTEGER PRIMARY KEY CHECK (編號 = 1),
  維護 INTEGER NOT NULL DEFAULT 0,   -- 1: 更新 answers "系統更新" (login blocked, every screen goes back to login)
  版本號 TEXT NOT NULL DEFAULT ''    -- '' or equal to the app's 執行檔號 lets login go on; other → APK download
);
-- 說明顯示: help-page visits per person, page (e.g. 'APP-5-6'), year and month; 查詢 answers
-- [人員, 頁面, 次數, 顯示次數, 年, 月]: [2] visits, [3] times shown (the help opens while visits < 3).
CREATE TABLE 說明顯示 (
  人員 TEXT NOT NULL,
  頁面 TEXT NOT NULL,
  次數 INTEGER NOT NULL DEFAULT 0,
  顯示次數 INTEGER NOT NULL DEFAULT 0,
  年 TEXT NOT NULL,
  月 TEXT NOT NULL,
  PRIMARY KEY (人員, 頁面, 年, 月)
);
-- 通知對象: who gets a notice (PA9 code, '*' = every code) and how; LINE_搜尋符合通知對象 answers
-- [姓名, LINE權杖, 語言, 電話1, 電話2, 電話3, LINE, WhatsApp, Message] (flags INTEGER 0/1; '' = no phone).
CREATE TABLE 通知對象 (
  姓名 TEXT NOT NULL,
  代號 TEXT NOT NULL DEFAULT '*',
  LINE權杖 TEXT NOT NULL DEFAULT '',
  語言 TEXT NOT NULL DEFAULT '繁體中文',
  電話1 TEXT NOT NULL DEFAULT '',
  電話2 TEXT NOT NULL DEFAULT '',
  電話3 TEXT NOT NULL DEFAULT '',
  LINE INTEGER NOT NULL DEFAULT 0,
  WhatsApp INTEGER NOT NULL DEFAULT 0,
  Message INTEGER NOT NULL DEFAULT 0,
  PRIMARY KEY (姓名, 代號)
);
-- 通知內容: the text of a notice code; LINE_通知內容 answers [代號, 格式, A, B, C]; the screen builds
-- A + X + B (+ Y + C) when 格式 is the pattern it expects ("A+X+B", "A+X+B+Y", "A+X+B+Y+C").
CREATE TABLE 通知內容 (
  代號 TEXT PRIMARY KEY,
  格式 TEXT NOT NULL,
  A TEXT NOT NULL DEFAULT '',
  B TEXT NOT NULL DEFAULT '',
  C TEXT NOT NULL DEFAULT ''
);
-- LINE發送紀錄: what LINE_發送內容 was asked to send (nothing is sent).
CREATE TABLE LINE發送紀錄 (
  編號 INTEGER PRIMARY KEY AUTOINCREMENT,
  對象 TEXT,                      -- PA4: LINE token or phone number
  內容 TEXT,                      -- PA5
  代碼 TEXT,                      -- PA6: yyyyMMddHHmmss + random digits
  語言 TEXT,                      -- PA7
  管道 TEXT,                      -- PA8: Line / WhatsApp / Message
  時間 TEXT NOT NULL DEFAULT (strftime('%Y/%m/%d %H:%M:%S', 'now', 'localtime'))
);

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
  倉庫 TEXT DEFAULT '',       -- 倉庫.倉名 set on submit (倉儲修改)
  備註 TEXT DEFAULT '',
  加急 INTEGER DEFAULT 0,     -- 1 = urgent approval (加急核准)
  加急備註 TEXT DEFAULT ''    -- the approver's urgent remark (加急存檔)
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
-- billing, collection, finance (scenes 19 收款報表, 21 合約請款控制表, 22 收款確認表, 25/27 合約結案控制表; finance chain also scene 23)
-- 請款單: one invoice instalment of a contract (期別 一..五 = 預付款/到貨款/施工款/驗收款/保留款 of 合約).
-- 收款請款清單/請款清單 answer these columns in this order; scene 22 sets the two flags (INTEGER 0/1: the scripts compare with numbers).
CREATE TABLE 請款單 (
  合約號 TEXT NOT NULL,        -- 合約.合約號
  請款單號 TEXT,
  期別 TEXT NOT NULL,          -- 一 二 三 四 五
  金額 REAL DEFAULT 0,          -- amount excl. tax
  請款日期 TEXT,               -- yyyy/MM/dd
  說明 TEXT DEFAULT '',
  稅額 REAL DEFAULT 0,
  收款核銷 INTEGER DEFAULT 0,   -- 1 = amount collected (請款單核銷)
  稅額核銷 INTEGER DEFAULT 0,   -- 1 = tax collected (請款單核銷1)
  PRIMARY KEY (合約號, 期別)
);
-- 財務收支控制表: finance income/expense voucher header (支付單號 OE-yyyyMMdd-NNN).
CREATE TABLE 財務收支控制表 (
  支付單號 TEXT PRIMARY KEY,
  申請人 TEXT,
  申請日期 TEXT,               -- yyyy/MM/dd
  客戶 TEXT DEFAULT ''          -- client (income) or '' (expense)
);
-- 財務收支明細表: voucher lines. 明細 "<合約號>-<n>-款項收入|稅額收入" links a line to a collected instalment.
CREATE TABLE 財務收支明細表 (
  支付單號 TEXT NOT NULL,
  項次 TEXT NOT NULL,          -- 01, 02, ...
  日期 TEXT,
  流水號 TEXT,                 -- B+yyMMdd+NN
  會計科目 TEXT,               -- C-03-01-01 amount income, C-03-01-04 tax income, B-02-01-02 payment
  收入 REAL DEFAULT 0,
  支出 REAL DEFAULT 0,
  明細 TEXT,
  申請人 TEXT,
  備註 TEXT DEFAULT '',        -- 合約號 for collections
  PRIMARY KEY (支付單號, 項次)
);

-- special expenses, finance forms, door access (scenes 15 特支費申請, 34 特支費審核, 16 主管指定沖銷, 38 財務單最高主管審核, 36 門禁紀錄表)
-- 會計科目: chart of accounts; 財務單最高主管快科 answers [科目代號, name in the asked language].
CREATE TABLE 會計科目 (
  科目代號 TEXT PRIMARY KEY,   -- e.g. B-02-04-29
  科目名稱 TEXT NOT NULL,      -- 繁體中文 (also 簡體中文)
  科目名稱英 TEXT DEFAULT '',
  科目名稱印 TEXT DEFAULT ''
);
-- 特支費品項: purposes of a special expense (特支費品項 answers [name in PA5's language, 品項代號]).
CREATE TABLE 特支費品項 (
  品項代號 TEXT PRIMARY KEY,   -- e.g. SP01
  名稱 TEXT NOT NULL,
  名稱英 TEXT DEFAULT '',
  名稱印 TEXT DEFAULT '',
  排序 INTEGER DEFAULT 0
);
-- 特支費控制表: special-expense application header, made as soon as scene 15 opens (流水號 PC-yyyyMMdd-NNN).
-- 審核人: '' = awaiting approval (scene 34's list); the approver's name; '作廢-'+name = void.
CREATE TABLE 特支費控制表 (
  流水號 TEXT PRIMARY KEY,
  申請人 TEXT NOT NULL,        -- 人員.姓名
  申請時間 TEXT NOT NULL,      -- yyyy/MM/dd-HH:mm:ss
  指定會科 TEXT DEFAULT '',    -- 會計科目.科目代號 (B-02-04-29)
  審核人 TEXT DEFAULT '',
  審核時間 TEXT DEFAULT ''
);
-- 特支費明細表: its lines. Lines of approved applications are the items scene 16 assigns to a quota holder
-- (指定人) and writes off (公帳 = 'True'); written-off amounts count as paid out (已出納) of that holder's quota.
CREATE TABLE 特支費明細表 (
  流水號 TEXT NOT NULL,        -- 特支費控制表.流水號
  項次 TEXT NOT NULL,          -- "01", "02", ...
  用途 TEXT NOT NULL,          -- 特支費品項.品項代號
  客戶 TEXT DEFAULT '',        -- 客戶.客戶名稱
  金額 REAL DEFAULT 0,
  備註 TEXT DEFAULT '',
  指定人 TEXT DEFAULT '',      -- quota holder (特支費額度.持有人), '' = none yet
  公帳 TEXT DEFAULT '',        -- 'True' = written off
  PRIMARY KEY (流水號, 項次)
);
-- 特支費額度: special-expense quotas (彙總表). One row per quota; 持有人 is the manager it belongs to.
-- 彙總表 answers [額度名稱, 年度, 起, 迄, 額度, 部門, 指定會科, 備註, 0, 持有人]; 已出納 [額度名稱, written-off sum].
CREATE TABLE 特支費額度 (
  額度名稱 TEXT PRIMARY KEY,
  年度 TEXT DEFAULT '',
  起 TEXT DEFAULT '',          -- yyyy/MM/dd
  迄 TEXT DEFAULT '',
  額度 INTEGER NOT NULL DEFAULT 0,   -- whole amount
  部門 TEXT DEFAULT '',
  指定會科 TEXT DEFAULT '',
  備註 TEXT DEFAULT '',
  持有人 TEXT NOT NULL         -- 人員.姓名
);
-- 財務單: finance (payment) forms awaiting the top manager (scene 38; Main's tray 主頁支付單未核准 lists
-- 財務單號, 支付日期, 申請人 of the rows with 狀態 = '待核'). 財務單號 'PAY-業務部-20240105-01': characters 4-6 are
-- the unit. 公司 is what the filter toggles ask (MIVETRO / VALMELOR). 狀態: 待核 / 核准 / 作廢 (最高主管 = who decided).
CREATE TABLE 財務單 (
  支付單號 TEXT PRIMARY KEY,   -- OE-yyyyMMdd-NNN, the key of approve/void
  財務單號 TEXT NOT NULL,
  支付日期 TEXT,               -- yyyy/MM/dd
  申請人 TEXT,                 -- 人員.姓名
  公司 TEXT DEFAULT '',
  會計科目 TEXT DEFAULT '',    -- 會計科目.科目代號
  金額 REAL,                   -- NULL shows 0
  申請內容 TEXT DEFAULT '',
  幣別 TEXT DEFAULT 'TWD',
  支付對象 TEXT DEFAULT '',
  核准人 TEXT DEFAULT '',      -- department approver
  核准時間 TEXT DEFAULT '',
  付款方式 TEXT DEFAULT '',
  銀行帳號 TEXT DEFAULT '',
  銀行名稱 TEXT DEFAULT '',
  銀行支行 TEXT DEFAULT '',
  備註 TEXT DEFAULT '',
  檢查 TEXT DEFAULT '',        -- checked by
  確認 TEXT DEFAULT '',        -- confirmed by
  申請時間 TEXT,               -- yyyy/MM/dd-HH:mm:ss
  狀態 TEXT DEFAULT '待核',
  最高主管 TEXT DEFAULT '',
  最高主管時間 TEXT DEFAULT ''
);
-- 門禁位置: doors (door controllers); names per language. 門禁卡: registered cards. 門禁紀錄: the controllers'
-- events (devices write them; here seed rows); a card not in 門禁卡 is an unregistered card.
CREATE TABLE 門禁位置 (
  門禁編號 TEXT PRIMARY KEY,   -- e.g. D01
  名稱 TEXT NOT NULL,          -- 繁體中文/簡體中文
  名稱英 TEXT DEFAULT '',
  名稱印 TEXT DEFAULT ''
);
CREATE TABLE 門禁卡 (
  卡號 TEXT PRIMARY KEY,
  姓名 TEXT NOT NULL           -- 人員.姓名
);
CREATE TABLE 門禁紀錄 (
  編號 INTEGER PRIMARY KEY AUTOINCREMENT,
  門禁編號 TEXT NOT NULL,      -- 門禁位置.門禁編號
  卡號 TEXT NOT NULL,
  時間 TEXT NOT NULL,          -- yyyy/MM/dd HH:mm:ss
  結果 TEXT NOT NULL           -- 成功 / 失敗
);
-- warehouse documents (scenes 33 盤營盤損申請, 30 倉儲領料審核, 31 倉儲領料出庫, 32 倉儲單據狀態看板)
-- 倉儲明細執行單號: one row per warehouse document (執行單號 WH-yyyyMMdd-NNN); truck and driver set by 倉儲明細表審核2.
CREATE TABLE 倉儲明細執行單號 (
  執行單號 TEXT PRIMARY KEY,
  車牌號碼 TEXT DEFAULT '',   -- 倉儲車號.車牌號碼
  司機 TEXT DEFAULT ''        -- 倉儲司機.司機
);
-- 倉儲明細表: warehouse detail lines, one item of a document. 審核人 '' = not approved, approver name = approved,
-- '作廢-'+name = voided (scene 32's filters); 出庫人/出庫日期 set when scene 31 carries the document out.
CREATE TABLE 倉儲明細表 (
  編號 TEXT PRIMARY KEY,      -- line id "WH" + 9 digits, table-wide (scene 33: last + 1)
  執行單號 TEXT NOT NULL,     -- 倉儲明細執行單號.執行單號
  倉庫編號 TEXT DEFAULT '',   -- 倉庫.倉庫編號 (倉儲資料 [0])
  倉庫 TEXT DEFAULT '',       -- 倉庫.倉名 (倉儲資料 [1])
  料號 TEXT NOT NULL,         -- 物料規格.料號
  入庫數量 REAL DEFAULT 0,
  出庫數量 REAL DEFAULT 0,
  狀態 TEXT NOT NULL,         -- movement: 領料出庫 轉移出庫 轉移入庫 指定入庫 退料入庫 盤盈入庫 盤損出庫
  申請人 TEXT DEFAULT '',
  申請日期 TEXT DEFAULT '',   -- yyyy/MM/dd
  審核人 TEXT DEFAULT '',
  審核日期 TEXT DEFAULT '',
  出庫人 TEXT DEFAULT '',
  出庫日期 TEXT DEFAULT '',
  備註 TEXT DEFAULT '',
  合約號 TEXT DEFAULT '',     -- 合約.合約號, or the authorisation code when made without contract
  B方 TEXT DEFAULT '', A方 TEXT DEFAULT '', Dates TEXT DEFAULT '', Nos TEXT DEFAULT ''
);
-- drivers and plates to choose on scenes 30/31
CREATE TABLE 倉儲司機 (司機 TEXT PRIMARY KEY);
CREATE TABLE 倉儲車號 (車牌號碼 TEXT PRIMARY KEY);

-- organisation, attendance, leave, liaison letters (scenes 4 person, 6-9 dacar/cowchinqr, 10 cowchin, 35 部門聯絡函申請)
-- 處別/課別/組別: divisions, sections and groups; a person belongs to one of each through 人員.處別/課別/組別
-- (departments are 部門). 組別 is also the group list of scene 10's group view (群組清單, 考勤查找表1 PA).
CREATE TABLE 處別 (處別 TEXT PRIMARY KEY, 排序 INTEGER NOT NULL DEFAULT 0);
CREATE TABLE 課別 (課別 TEXT PRIMARY KEY, 排序 INTEGER NOT NULL DEFAULT 0);
CREATE TABLE 組別 (組別 TEXT PRIMARY KEY, 排序 INTEGER NOT NULL DEFAULT 0);
-- 打卡紀錄: one person's punches of one day (scenes 6/7 write them, scene 10 reports them). ID = 人員.QR卡號 (the
-- card text, also the employee code of scene 10); 第一..第六 = "HH:mm:ss" or '' (filled from the left).
-- 加班 = 1 lets the day count over 8 hours; 備註 is the remark shown in scene 10.
CREATE TABLE 打卡紀錄 (
  ID TEXT NOT NULL,
  日期 TEXT NOT NULL,             -- yyyy/MM/dd
  第一 TEXT NOT NULL DEFAULT '', 第二 TEXT NOT NULL DEFAULT '', 第三 TEXT NOT NULL DEFAULT '',
  第四 TEXT NOT NULL DEFAULT '', 第五 TEXT NOT NULL DEFAULT '', 第六 TEXT NOT NULL DEFAULT '',
  加班 INTEGER NOT NULL DEFAULT 0,
  備註 TEXT NOT NULL DEFAULT '',
  PRIMARY KEY (ID, 日期)
);
-- 假日: company holidays (scene 10 marks the day pink and counts no hours without overtime).
CREATE TABLE 假日 (日期 TEXT PRIMARY KEY, 名稱 TEXT NOT NULL DEFAULT '');
-- 請假資料: leave filed with a liaison letter (scene 35 請假資料寫入); scene 10 shows 假別 on every day from 開始日期
-- to 結束日期: '1' 年假 '2' 事假 '3' 病假 '4' 產假 '5' 其他 (a letter names no kind: '5').
CREATE TABLE 請假資料 (
  聯絡函單號 TEXT NOT NULL,       -- 部門聯絡函.聯絡函單號
  姓名 TEXT NOT NULL,             -- 人員.姓名
  開始日期 TEXT NOT NULL,         -- yyyy/MM/dd
  結束日期 TEXT NOT NULL,
  天數 TEXT NOT NULL DEFAULT '1',
  代理人 TEXT NOT NULL DEFAULT '',
  假別 TEXT NOT NULL DEFAULT '5'
);
-- 車輛: company cars (車輛下拉 answers [車輛代號, ' '||車型, ' '||車牌]; the first 4 characters are sent back).
CREATE TABLE 車輛 (車輛代號 TEXT PRIMARY KEY CHECK (length(車輛代號) = 4), 車型 TEXT NOT NULL, 車牌 TEXT NOT NULL);
-- 部門聯絡函: a liaison letter, LI-yyyyMMdd-NNN. 審核人 '' = awaiting the department supervisor, a name (or
-- 'Lulus secara otomatis') = approved, '作廢…' = voided by the department; 申請核准 '' or '作廢…' (voided higher up).
CREATE TABLE 部門聯絡函 (
  聯絡函單號 TEXT PRIMARY KEY,
  申請部門 TEXT NOT NULL DEFAULT '', 申請人 TEXT NOT NULL DEFAULT '', 申請日期 TEXT NOT NULL DEFAULT '',
  聯絡部門 TEXT NOT NULL DEFAULT '', 聯絡人 TEXT NOT NULL DEFAULT '',
  主題 TEXT NOT NULL DEFAULT '', 聯絡事項 TEXT NOT NULL DEFAULT '', 擬辦 TEXT NOT NULL DEFAULT '', 建議 TEXT NOT NULL DEFAULT '',
  審核人 TEXT NOT NULL DEFAULT '', 審核日期 TEXT NOT NULL DEFAULT '',
  申請核准 TEXT NOT NULL DEFAULT '', 核准日期 TEXT NOT NULL DEFAULT ''
);
-- 車輛外出明細 (IA00000000…) / 人員外出明細 (IB00000000…): car use and people out (外出 or 請假) of a letter;
-- times yyyyMMddHHmmss; 審核 = 1 once the letter was approved by its writer as supervisor.
CREATE TABLE 車輛外出明細 (
  編號 TEXT PRIMARY KEY, 車輛代號 TEXT NOT NULL, 開始 TEXT NOT NULL, 結束 TEXT NOT NULL,
  地點 TEXT NOT NULL DEFAULT '', 聯絡函單號 TEXT NOT NULL, 審核 INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE 人員外出明細 (
  編號 TEXT PRIMARY KEY, 帳號 TEXT NOT NULL, 開始 TEXT NOT NULL, 結束 TEXT NOT NULL,
  類別 TEXT NOT NULL,             -- 外出 / 請假
  聯絡函單號 TEXT NOT NULL, 地點 TEXT NOT NULL DEFAULT '', 審核 INTEGER NOT NULL DEFAULT 0
);
