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
