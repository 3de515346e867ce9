-- The tables of database.sdf, created by DatabaseCommands.prepareDatabase when the file is missing.
-- Columns stand in the order the DatabaseExtraction readers read them by position. Text compares
-- without regard to case, as in SQL Server Compact. The Configurations rows below are the settings
-- that the program only updates and never inserts, with the values its readers fall back to.
CREATE TABLE Configurations (id INTEGER PRIMARY KEY AUTOINCREMENT, configName nvarchar COLLATE NOCASE, stringValue ntext COLLATE NOCASE, floatValue float, intValue int);
CREATE TABLE json (id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar COLLATE NOCASE, json ntext);
CREATE TABLE printconfig (id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar COLLATE NOCASE, json ntext);
CREATE TABLE DatabaseCommands (codeCommand int, executed int);
CREATE TABLE Explosives (id INTEGER PRIMARY KEY AUTOINCREMENT, explosiveName nvarchar COLLATE NOCASE, density float, explosiveType nvarchar COLLATE NOCASE, length float, weight float, width float, price float, rws float, descount float, crushing float, VoD float, energy float DEFAULT 0);
CREATE TABLE Detonators (id INTEGER PRIMARY KEY AUTOINCREMENT, type nvarchar COLLATE NOCASE, surface float, inhole float, scatter float, length float, color nvarchar, name nvarchar COLLATE NOCASE, price float, descount float, gramature float);
CREATE TABLE chargeRule (id INTEGER PRIMARY KEY AUTOINCREMENT, chargeRuleName nvarchar COLLATE NOCASE, code int, deckNumber int, metric int, qty float, expType nvarchar COLLATE NOCASE, expName nvarchar COLLATE NOCASE, expDensity float, expLength float, expWeigth float, expWidth float, rws float, expCrushing float, expVod float, expEnergy float, fit int, accessories ntext);
CREATE TABLE UserControl (id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar, login nvarchar COLLATE NOCASE, password nvarchar, originalPassword nvarchar, validUser int, qtyOff int, idServer int, typeOf int, dataInitial nvarchar, dataFinal nvarchar, university int, company nvarchar, server nvarchar);
CREATE TABLE AccessControl (id INTEGER PRIMARY KEY AUTOINCREMENT, usuario nvarchar, localData nvarchar, tempo int);
CREATE TABLE ValidateMacAndCPU (id INTEGER PRIMARY KEY AUTOINCREMENT, typeOf nvarchar, code nvarchar);
CREATE TABLE recentDocuments (id INTEGER PRIMARY KEY AUTOINCREMENT, fileName nvarchar COLLATE NOCASE, fileAddress nvarchar COLLATE NOCASE, fileDate nvarchar, fileHour nvarchar);
CREATE TABLE drilling (id INTEGER PRIMARY KEY AUTOINCREMENT, diameter int, cost float, name nvarchar COLLATE NOCASE);
CREATE TABLE attenuationLaw (id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar COLLATE NOCASE, k float, alpha float, beta float);
CREATE TABLE structure (id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar, x float, y float, lat float, lgt float, ppv float, color nvarchar, valid int, fk float, v1 int, ace float, freq float, cx float, cy float, basedg int);
CREATE TABLE geomechanical (id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar COLLATE NOCASE, density float, compressive int, young int, rockFactor float, compressiveStrength float, confined float, tensile float, poisson float);
CREATE TABLE serverInvitations (id INTEGER PRIMARY KEY AUTOINCREMENT, idServer int, projectName nvarchar, projectOwner nvarchar, creation nvarchar);
CREATE TABLE extracosts (id INTEGER PRIMARY KEY AUTOINCREMENT, description nvarchar, cost float, qty int, isused int);
CREATE TABLE ErrorControl (id INTEGER PRIMARY KEY AUTOINCREMENT, loginUser nvarchar, message ntext, class nvarchar, method nvarchar, localDate nvarchar, updated int);
INSERT INTO Configurations (configName, stringValue, floatValue, intValue) VALUES ('terrainColorBottomR', '', 0, 211), ('terrainColorBottomG', '', 0, 211), ('terrainColorBottomB', '', 0, 211), ('terrainColorColarR', '', 0, 210), ('terrainColorColarG', '', 0, 105), ('terrainColorColarB', '', 0, 30);
INSERT INTO Configurations (configName, stringValue, floatValue, intValue) VALUES ('skyColorR', '', 0, 105), ('skyColorG', '', 0, 105), ('skyColorB', '', 0, 105), ('benchColorR', '', 0, 230), ('benchColorG', '', 0, 230), ('benchColorB', '', 0, 230);
INSERT INTO Configurations (configName, stringValue, floatValue, intValue) VALUES ('showWire', '', 0, 0), ('showPoints', '', 0, 0), ('zoomBoreholeDiameter', '', 0, 0), ('simulationVelocity', '', 0, 30), ('sizeOfConnectors', '', 0, 5), ('holeInfoSize', '', 0, 5);
INSERT INTO Configurations (configName, stringValue, floatValue, intValue) VALUES ('nominalDelaySize', '', 0, 10), ('cumulativeDelaySize', '', 0, 10), ('nominalDelayColor', '000000000', 0, 0), ('cumulativeDelayColor', '000000000', 0, 0), ('chargeColumnColor', '000000255', 0, 0);
INSERT INTO Configurations (configName, stringValue, floatValue, intValue) VALUES ('stemmingProductionColor', '064064064', 0, 0), ('stemmingBufferColor', '064064064', 0, 0), ('stemmingContourColor', '064064064', 0, 0), ('stemmingGhostColor', '064064064', 0, 0);
