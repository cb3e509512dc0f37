-- The tables that LORSAREX's cursors read, in SQLite. Dates are 'yyyy-MM-dd' text.
CREATE TABLE IF NOT EXISTS Empresa (
   EmpresaId INTEGER PRIMARY KEY,
   EmpresaNomComercial TEXT NOT NULL DEFAULT '',
   EmpresaCorreo TEXT NOT NULL DEFAULT '',
   EmpresaCorreoUsuario TEXT NOT NULL DEFAULT '',
   EmpresaCorreoPassword TEXT NOT NULL DEFAULT '',
   EmpresaCorreoSMTP TEXT NOT NULL DEFAULT '',
   EmpresaCorreoSecure INTEGER NOT NULL DEFAULT 0,
   EmpresaCorreoPort INTEGER NOT NULL DEFAULT 25,
   EmpresaCorreoAutenticacion INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Parm (
   ParmNom TEXT PRIMARY KEY,
   ParmValor TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS FECab (
   EmpresaId INTEGER NOT NULL,
   FEFechaAlta TEXT NOT NULL,
   FECabId INTEGER NOT NULL,
   FEHash TEXT,
   SobreEEId INTEGER,
   FEIDDocFchEmis TEXT,
   FEIDDocNro INTEGER,
   FEIDDocSerie TEXT,
   FEEMIRznSoc TEXT,
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId)
);
CREATE TABLE IF NOT EXISTS eFacRUTEmisor (
   eFacRUTEmisorDocNro TEXT PRIMARY KEY,
   eFacRUTEmisorMail TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS SobreEE (
   EmpresaId INTEGER NOT NULL,
   SobreEEId INTEGER NOT NULL,
   SobreEEXml TEXT NOT NULL DEFAULT '',
   PRIMARY KEY (EmpresaId, SobreEEId)
);
