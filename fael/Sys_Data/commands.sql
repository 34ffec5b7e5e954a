-- Script de comandos de una base de emisor nueva (SQLite): se corre después de crear las tablas.
-- Configuración general (cfgMain): todas las claves que lee GlobalConfig.
INSERT INTO cfgMain (id, value) VALUES ('0x0000', '16');
INSERT INTO cfgMain (id, value) VALUES ('0x0001', '00');
INSERT INTO cfgMain (id, value) VALUES ('0x0003', '1');
INSERT INTO cfgMain (id, value) VALUES ('0x0004', '4.0');
INSERT INTO cfgMain (id, value) VALUES ('0x0005', '0');
INSERT INTO cfgMain (id, value) VALUES ('0x0006', '127.0.0.1');
INSERT INTO cfgMain (id, value) VALUES ('0x0007', '2525');
INSERT INTO cfgMain (id, value) VALUES ('0x0008', 'facturas@example.com');
INSERT INTO cfgMain (id, value) VALUES ('0x0009', 'WHvyB0gJ+gA=');
INSERT INTO cfgMain (id, value) VALUES ('0x0010', '0');
INSERT INTO cfgMain (id, value) VALUES ('0x0011', 'Envío de factura electrónica');
INSERT INTO cfgMain (id, value) VALUES ('0x0012', 'Le enviamos su factura electrónica en PDF y XML.');
INSERT INTO cfgMain (id, value) VALUES ('0x0013', 'pruebas');
INSERT INTO cfgMain (id, value) VALUES ('0x0014', 'qPQjBQWOYqC6/RENfoiVrR4/+B3lEWbyP1VUQOLCwaE=');
INSERT INTO cfgMain (id, value) VALUES ('0x0015', 'matriz');
INSERT INTO cfgMain (id, value) VALUES ('0x0016', '30001000000500000001');
INSERT INTO cfgMain (id, value) VALUES ('0x0017', 'SAT/EWE1709045U0.cer');
INSERT INTO cfgMain (id, value) VALUES ('0x0018', 'SAT/EWE1709045U0.key');
INSERT INTO cfgMain (id, value) VALUES ('0x0019', '');
INSERT INTO cfgMain (id, value) VALUES ('0x0020', '');
INSERT INTO cfgMain (id, value) VALUES ('0x0021', 'T2ivaUU1jebGojGLKEH1lw==');
INSERT INTO cfgMain (id, value) VALUES ('0x0022', '1');
INSERT INTO cfgMain (id, value) VALUES ('0x0023', '1');
INSERT INTO cfgMain (id, value) VALUES ('0x0024', '1');
INSERT INTO cfgMain (id, value) VALUES ('0x0025', '1');
INSERT INTO cfgMain (id, value) VALUES ('0x0026', 'Contado');
INSERT INTO cfgMain (id, value) VALUES ('0x0027', 'http://127.0.0.1:8090/pac/');
INSERT INTO cfgMain (id, value) VALUES ('0x0028', 'Solicitud de cancelación de CFDI');
INSERT INTO cfgMain (id, value) VALUES ('0x0029', 'Le solicitamos aceptar la cancelación del CFDI con folio fiscal @uuid.');
INSERT INTO cfgMain (id, value) VALUES ('0x0030', '-12156236|-1');
INSERT INTO cfgMain (id, value) VALUES ('0x0031', '0');
INSERT INTO cfgMain (id, value) VALUES ('0x0032', '0');
INSERT INTO cfgMain (id, value) VALUES ('0x0033', '');
INSERT INTO cfgMain (id, value) VALUES ('0x0034', '');
INSERT INTO cfgMain (id, value) VALUES ('0x0035', 'A');
INSERT INTO cfgMain (id, value) VALUES ('0x0036', 'NC');
INSERT INTO cfgMain (id, value) VALUES ('0x0037', 'P');

-- Países, estados y un municipio (la capital) por estado.
INSERT INTO pais (Sys_PK, codigo, descripcion, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'MEX', 'México', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO pais (Sys_PK, codigo, descripcion, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 'USA', 'Estados Unidos', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO pais (Sys_PK, codigo, descripcion, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, 'CAN', 'Canadá', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'AGU', 'Aguascalientes', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, '001', 'Aguascalientes', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 'BCN', 'Baja California', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, '002', 'Mexicali', 2, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, 'BCS', 'Baja California Sur', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, '003', 'La Paz', 3, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (4, 'CAM', 'Campeche', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (4, '004', 'Campeche', 4, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (5, 'COA', 'Coahuila de Zaragoza', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (5, '005', 'Saltillo', 5, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (6, 'COL', 'Colima', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (6, '006', 'Colima', 6, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (7, 'CHP', 'Chiapas', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (7, '007', 'Tuxtla Gutiérrez', 7, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (8, 'CHH', 'Chihuahua', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (8, '008', 'Chihuahua', 8, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (9, 'CMX', 'Ciudad de México', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (9, '009', 'Cuauhtémoc', 9, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (10, 'DUR', 'Durango', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (10, '010', 'Durango', 10, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (11, 'GUA', 'Guanajuato', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (11, '011', 'Guanajuato', 11, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (12, 'GRO', 'Guerrero', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (12, '012', 'Chilpancingo de los Bravo', 12, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (13, 'HID', 'Hidalgo', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (13, '013', 'Pachuca de Soto', 13, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (14, 'JAL', 'Jalisco', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (14, '014', 'Guadalajara', 14, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (15, 'MEX', 'México', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (15, '015', 'Toluca', 15, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (16, 'MIC', 'Michoacán de Ocampo', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (16, '016', 'Morelia', 16, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (17, 'MOR', 'Morelos', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (17, '017', 'Cuernavaca', 17, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (18, 'NAY', 'Nayarit', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (18, '018', 'Tepic', 18, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (19, 'NLE', 'Nuevo León', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (19, '019', 'Monterrey', 19, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (20, 'OAX', 'Oaxaca', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (20, '020', 'Oaxaca de Juárez', 20, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (21, 'PUE', 'Puebla', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (21, '021', 'Puebla', 21, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (22, 'QUE', 'Querétaro', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (22, '022', 'Querétaro', 22, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (23, 'ROO', 'Quintana Roo', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (23, '023', 'Othón P. Blanco', 23, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (24, 'SLP', 'San Luis Potosí', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (24, '024', 'San Luis Potosí', 24, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (25, 'SIN', 'Sinaloa', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (25, '025', 'Culiacán', 25, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (26, 'SON', 'Sonora', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (26, '026', 'Hermosillo', 26, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (27, 'TAB', 'Tabasco', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (27, '027', 'Centro', 27, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (28, 'TAM', 'Tamaulipas', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (28, '028', 'Victoria', 28, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (29, 'TLA', 'Tlaxcala', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (29, '029', 'Tlaxcala', 29, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (30, 'VER', 'Veracruz de Ignacio de la Llave', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (30, '030', 'Xalapa', 30, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (31, 'YUC', 'Yucatán', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (31, '031', 'Mérida', 31, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO estado (Sys_PK, codigo, descripcion, ipais, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (32, 'ZAC', 'Zacatecas', 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO municipio (Sys_PK, codigo, descripcion, iestado, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (32, '032', 'Zacatecas', 32, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));

-- Monedas.
INSERT INTO tipocambio (Sys_PK, codigo, descripcion, tcambio, simbolo, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'MXN', 'Peso mexicano', 1, '$', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO tipocambio (Sys_PK, codigo, descripcion, tcambio, simbolo, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 'USD', 'Dólar', 17.5, 'US$', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO tipocambio (Sys_PK, codigo, descripcion, tcambio, simbolo, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, 'EUR', 'Euro', 19, '€', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));

-- Series y el documento que folia cada una (I ingreso, E egreso, P pago, T traslado).
INSERT INTO serie (Sys_PK, id, activo, ultimofolio, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'A', 1, 0, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie_documento (Sys_PK, FK_Serie, Documento, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 1, 'I', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie (Sys_PK, id, activo, ultimofolio, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 'NC', 1, 0, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie_documento (Sys_PK, FK_Serie, Documento, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 2, 'E', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie (Sys_PK, id, activo, ultimofolio, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, 'P', 1, 0, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie_documento (Sys_PK, FK_Serie, Documento, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, 3, 'P', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie (Sys_PK, id, activo, ultimofolio, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (4, 'CP', 1, 0, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO serie_documento (Sys_PK, FK_Serie, Documento, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (4, 4, 'T', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));

-- Primer usuario: admin, contraseña admin (pwdmd5 es el MD5 en hexadecimal).
INSERT INTO grupousuarios (Sys_PK, codigo, nombre, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'ADMIN', 'Administradores', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO t_user (Sys_PK, username, userid, pwdmd5, locked, baja, notas, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'admin', 'admin', '21232f297a57a5a743894a0e4a801fc3', 0, 0, 'Usuario inicial', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO grupousuario_usuario (Sys_PK, igrupo, iusuario, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 1, 1, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));

-- Emisor de pruebas EWE1709045U0, su domicilio y su régimen.
INSERT INTO domicilio (Sys_PK, calle, pais, estado, municipio, localidad, colonia, codigopostal, nInterior, nExterior, referencia, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'Av. Juárez', 1, 14, 14, 'Guadalajara', 'Centro', '44100', '', '100', '', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO emisor (Sys_PK, rfc, nombre, password, nombre_fiscal, idomicilio, idomicilioexpedicion, domicilioi, rutaformato, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'EWE1709045U0', 'Emisor de pruebas', '', 'EMISOR DE PRUEBAS', 1, 1, 0, '', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO regimen (Sys_PK, descripcion, iemisor, clavesat, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'General de Ley Personas Morales', 1, '601', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));

-- Clientes y productos de ejemplo.
INSERT INTO domicilio (Sys_PK, calle, pais, estado, municipio, localidad, colonia, codigopostal, nInterior, nExterior, referencia, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, '', 1, 14, 14, '', '', '44100', '', '', '', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO domicilio (Sys_PK, calle, pais, estado, municipio, localidad, colonia, codigopostal, nInterior, nExterior, referencia, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (3, 'Calle Morelos', 1, 9, 9, 'Ciudad de México', 'Centro', '06000', '2', '15', '', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO cliente (Sys_PK, codigo, nombre, idomicilio, telefono1, email, rfc, notas, clv_usocfdi, desc_usocfdi, clvRegimenFiscal, RegimenFiscal, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'C001', 'PUBLICO EN GENERAL', 2, '', 'publico@example.com', 'XAXX010101000', '', 'S01', 'Sin efectos fiscales.', '616', 'Sin obligaciones fiscales', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO cliente (Sys_PK, codigo, nombre, idomicilio, telefono1, email, rfc, notas, clv_usocfdi, desc_usocfdi, clvRegimenFiscal, RegimenFiscal, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 'C002', 'KARLA FUENTE NOLASCO', 3, '5512345678', 'cliente@example.com', 'FUNK671228PH6', '', 'G03', 'Gastos en general.', '612', 'Personas Físicas con Actividades Empresariales y Profesionales', datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO concepto (Sys_PK, codigo, descripcion, precio, tasaiva, precioiva, unidad1, vunidad1, clvunidad1, factor1, item_cvl_prod, item_desc_cvl_prod, tasaieps, ieps, tasa_isr, ret_isr, c_ObjetoImp, c_ObjetoImpDesc, aplicaISH, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (1, 'P001', 'Tornillo', 100, 0.16, 16, 'Pieza', 1, 'H87', 1, 'Item31161500', '31161500 - Tornillos', -1, 0, 0, 0, '02', 'Sí objeto de impuesto.', 0, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
INSERT INTO concepto (Sys_PK, codigo, descripcion, precio, tasaiva, precioiva, unidad1, vunidad1, clvunidad1, factor1, item_cvl_prod, item_desc_cvl_prod, tasaieps, ieps, tasa_isr, ret_isr, c_ObjetoImp, c_ObjetoImpDesc, aplicaISH, sys_dtcreated, sys_timestamp, sys_deleted, sys_guid) VALUES (2, 'S001', 'Servicio de instalación', 500, 0.16, 80, 'Servicio', 1, 'E48', 1, 'Item72151500', '72151500 - Servicios de sistemas eléctricos', -1, 0, 0, 0, '02', 'Sí objeto de impuesto.', 0, datetime('now','localtime'), datetime('now','localtime'), 0, lower(hex(randomblob(16))));
