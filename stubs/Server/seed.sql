-- warehouses, materials, specs, authorisation codes (scenes 11 telretra, 12 chingo核准; read by 30-33)
INSERT INTO 倉庫 VALUES ('W01','中壢總倉','桃園市中壢區'), ('W02','台北倉','台北市內湖區');
INSERT INTO 授權碼 (授權碼, 備註) VALUES ('A1234','無合約請購/盤點用');
INSERT INTO 物料群組 VALUES
 ('G01','管材','PVC管','PVC Pipe','Pipa PVC','iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGOQqzgBRAwQCgAjrgV5XtGN4QAAAABJRU5ErkJggg=='),
 ('G02','電線','電源線','Power Cable','Kabel Listrik','iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGM4USEHRAwQCgAo/gV52mQVowAAAABJRU5ErkJggg=='),
 ('G03','五金','螺絲','Screws','Sekrup','');
INSERT INTO 物料 VALUES
 ('M001','PVC-A','G01','PVC水管','PVC Water Pipe','Pipa Air PVC','支','SQLB03','H01','iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGOQqzgBRAwQCgAjrgV5XtGN4QAAAABJRU5ErkJggg==','1'),
 ('M002','PVC-E','G01','PVC電管','PVC Conduit','Pipa Konduit PVC','支','SQLB03','H01','',''),
 ('M003','CV-2','G02','CV電纜','CV Cable','Kabel CV','米','SQLB04','H02','iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGM4USEHRAwQCgAo/gV52mQVowAAAABJRU5ErkJggg==','1'),
 ('M004','SC-1','G03','自攻螺絲','Self-tapping Screw','Sekrup Tapping','盒','SQLB03','H03','','');
INSERT INTO 物料規格抬頭 (抬頭代號, 語言, 欄1, 欄2, 欄3, 欄4) VALUES
 ('H01','繁體中文','管徑','長度','厚度',''), ('H01','English','Diameter','Length','Thickness',''), ('H01','Indonesian','Diameter','Panjang','Ketebalan',''),
 ('H02','繁體中文','線徑','芯數','顏色','電壓'), ('H02','English','Size','Cores','Colour','Voltage'), ('H02','Indonesian','Ukuran','Inti','Warna','Tegangan'),
 ('H03','繁體中文','尺寸','材質','數量/盒',''), ('H03','English','Size','Material','Qty/Box',''), ('H03','Indonesian','Ukuran','Bahan','Isi/Kotak','');
INSERT INTO 物料規格 (料號, 物料代號, 規格1, 規格2, 規格3, 規格4, 最大庫存量) VALUES
 ('P0001','M001','1/2"','4m','1.5mm','',200), ('P0002','M001','3/4"','4m','2.0mm','',200),
 ('P0003','M002','1/2"','4m','1.2mm','',100),
 ('P0004','M003','2.0mm²','3C','黑','600V',1000), ('P0005','M003','5.5mm²','3C','黑','600V',1000),
 ('P0006','M004','M4x20','不鏽鋼','100','',50);
-- clients, contracts, quotations (scenes 5, 14, 20, 29)
INSERT INTO 客戶 (客戶名稱, 客戶代號, 負責人, 地址, 電話, 排序) VALUES
 ('台灣電力公司', 'TPC', '林志強', '台北市中正區羅斯福路三段242號', '02-23666666', 1),
 ('遠東建設', 'FE', '張美玲', '新北市板橋區縣民大道二段7號', '02-29601234', 2);
-- contract 1: quotation released, accepted (warranty 12 months); 2 and 3: quotations pending (scene 5), 2 under acceptance
INSERT INTO 合約 (合約號, 甲方, 工程名稱, 工程名稱英, 工程地點, 公司名稱, 公司負責人, 公司地址, 立約日期, 合約工期,
  含稅總價, 未稅總價, 追加減, 材料成本, 預付款, 到貨款, 施工款, 驗收款, 保留款, 簽回, 報價狀態,
  驗收開始, 驗收完成, 驗收結果, 保固月數, 驗收備註, 工地驗收備註, 工程主管, 結案, 結案備註) VALUES
 ('HX-TPC 20230301-001', '台灣電力公司', '變電所配電工程', 'Substation Power Distribution Works', '新北市板橋區文化路一段1號',
  'HX工程有限公司', '李主管', '台北市內湖區瑞光路100號', '2023/03/01', 120,
  770000, 700000, 0, 530000, 210000, 140000, 210000, 105000, 35000, 1, '放行',
  '2023/06/20', '2023/07/10', '1', 12, '驗收合格', '現場驗收完成', '陳志明', 0, NULL),
 ('HX-TPC 20230615-002', '台灣電力公司', '辦公大樓照明改善工程', 'Office Building Lighting Upgrade', '台北市中正區羅斯福路三段242號',
  'HX工程有限公司', '李主管', '台北市內湖區瑞光路100號', '2023/06/15', 90,
  583000, 530000, 0, 348000, 159000, 106000, 159000, 79500, 26500, NULL, '待審',
  '2023/09/01', NULL, NULL, NULL, NULL, NULL, '陳志明', 0, NULL),
 ('HX-FE 20230420-001', '遠東建設', '廠房消防管路工程', 'Factory Fire Pipeline Works', '桃園市龜山區興業街5號',
  'HX工程有限公司', '李主管', '台北市內湖區瑞光路100號', '2023/04/20', 60,
  451000, 410000, 0, 242500, 123000, 82000, 123000, 61500, 20500, NULL, '待審',
  NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, NULL);
INSERT INTO 合約報價係數 (係數編號, 合約號, 係數名稱, 係數值, 單位) VALUES
 (1, 'HX-TPC 20230301-001', '工資利潤', '130', '%'),
 (2, 'HX-TPC 20230301-001', '材料係數', '120', '%'),
 (3, 'HX-TPC 20230301-001', '變壓器係數', '110', '%'),
 (4, 'HX-TPC 20230301-001', '變壓器工資', '25000', 'RP'),
 (5, 'HX-TPC 20230615-002', '工資利潤', '125', '%'),
 (6, 'HX-TPC 20230615-002', '材料係數', '115', '%'),
 (7, 'HX-FE 20230420-001', '工資利潤', '130', '%'),
 (8, 'HX-FE 20230420-001', '材料係數', '120', '%');
INSERT INTO 報價明細 (合約號, 項次, 標記, 品名, 品名英, 規格, 單位, 備註, 數量, 工資單價, 材料單價, 連結, 材料係數名, 工資利潤名, 工資係數名, 計算) VALUES
 ('HX-TPC 20230301-001', 1, '', '配電盤', 'Distribution panel', '480V 800A', '組', '', 2, 5000, 80000, '', '材料係數', '', '', 0),
 ('HX-TPC 20230301-001', 2, '', '電纜', 'Power cable', '22mm²', '米', '', 300, 50, 400, '', '材料係數', '', '', 0),
 ('HX-TPC 20230301-001', 3, '', '變壓器', 'Transformer', '500kVA', '台', '含吊裝', 1, 20000, 250000, '', '變壓器係數', '', '變壓器工資', 0),
 ('HX-TPC 20230301-001', 4, '*', '小計', 'Subtotal', '', '', '', 0, 0, 0, 'A', '', '', '', 0),
 ('HX-TPC 20230615-002', 1, '', 'LED燈具', 'LED luminaire', '40W', '盞', '', 200, 300, 1500, '', '材料係數', '', '', 0),
 ('HX-TPC 20230615-002', 2, '', '開關迴路', 'Switch circuit', '20A', '迴', '', 40, 800, 1200, '', '材料係數', '', '', 0),
 ('HX-TPC 20230615-002', 3, '*', '小計', 'Subtotal', '', '', '', 0, 0, 0, 'A', '', '', '', 0),
 ('HX-FE 20230420-001', 1, '', '消防管', 'Fire pipe', '4"', '米', '', 500, 120, 350, '', '材料係數', '', '', 0),
 ('HX-FE 20230420-001', 2, '', '灑水頭', 'Sprinkler head', 'K80', '個', '', 150, 200, 450, '', '材料係數', '', '', 0),
 ('HX-FE 20230420-001', 3, '', '消防泵', 'Fire pump', '業主提供', '台', '業主提供', 1, 0, 0, '', '', '', '', 1),
 ('HX-FE 20230420-001', 4, '*', '小計', 'Subtotal', '', '', '', 0, 0, 0, 'A', '', '', '', 0);
INSERT INTO 報價內容 (合約號, 項次, 標記, 說明, 單位, 數量, 單價, 金額, 備註, 連結) VALUES
 ('HX-TPC 20230301-001', 1, '一', '配電工程 Power Distribution Works', '式', '1', '0', '0', '', 'A'),
 ('HX-TPC 20230301-001', 2, '', '管理費 5%', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230301-001', 3, '', '折讓 Discount', '式', '1', '-9800', '0', '', ''),
 ('HX-TPC 20230301-001', 4, '', '小計(未稅) Subtotal(Excluding Tax)', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230301-001', 5, '', '稅金 10% Tax', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230301-001', 6, '', '總計 Total', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230615-002', 1, '一', '照明工程 Lighting Works', '式', '1', '0', '0', '', 'A'),
 ('HX-TPC 20230615-002', 2, '', '管理費 3%', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230615-002', 3, '', '折讓 Discount', '式', '1', '-656', '0', '', ''),
 ('HX-TPC 20230615-002', 4, '', '小計(未稅) Subtotal(Excluding Tax)', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230615-002', 5, '', '稅金 10% Tax', '', '0', '0', '0', '', ''),
 ('HX-TPC 20230615-002', 6, '', '總計 Total', '', '0', '0', '0', '', ''),
 ('HX-FE 20230420-001', 1, '一', '消防工程 Fire Protection Works', '式', '1', '0', '0', '', 'A'),
 ('HX-FE 20230420-001', 2, '', '管理費 2%', '', '0', '0', '0', '', ''),
 ('HX-FE 20230420-001', 3, '', '折讓 Discount', '式', '1', '-6160', '0', '', ''),
 ('HX-FE 20230420-001', 4, '', '小計(未稅) Subtotal(Excluding Tax)', '', '0', '0', '0', '', ''),
 ('HX-FE 20230420-001', 5, '', '稅金 10% Tax', '', '0', '0', '0', '', ''),
 ('HX-FE 20230420-001', 6, '', '總計 Total', '', '0', '0', '0', '', '');
