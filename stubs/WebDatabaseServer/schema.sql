-- Stand-in for the market-data web service's database: the SQLite schema the server loads at start.
-- Dates are TEXT 'yyyy-MM-dd' (day start, no time) so the client's '<=' and IN comparisons work.
-- 'X1..48 REAL' is expanded by the server to the 48 half-hour columns X1 REAL, ..., X48 REAL.
-- ===== metadata =====
CREATE TABLE Version (Model TEXT NOT NULL, VersionNumber TEXT NOT NULL, Trial BOOLEAN NOT NULL);
CREATE TABLE MostRecentDate ([Date] DATETIME NOT NULL);            -- read only by the Access (Network) dialect
CREATE TABLE PublicHolidays ([Date] DATETIME NOT NULL PRIMARY KEY);
-- ===== geography =====
CREATE TABLE Regions    (Region_ID INTEGER PRIMARY KEY, Region_Name TEXT NOT NULL);
CREATE TABLE Nodes      (Node_ID INTEGER PRIMARY KEY, Node_Name TEXT NOT NULL,
                         Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID));
-- no Region_ID here: "SELECT Region_ID FROM Nodes INNER JOIN Facilities ..." must stay unambiguous
CREATE TABLE Facilities (Facility_ID INTEGER PRIMARY KEY, Facility_Name TEXT NOT NULL,
                         Node_ID INTEGER NOT NULL REFERENCES Nodes(Node_ID));
-- ===== generator classification look-ups (the client reads them only through the view) =====
CREATE TABLE Owners           (Owner_ID INTEGER PRIMARY KEY, Owner TEXT NOT NULL);
CREATE TABLE Traders          (Trader_ID INTEGER PRIMARY KEY, Trader TEXT NOT NULL);
CREATE TABLE Bidders          (Bidder_ID INTEGER PRIMARY KEY, Bidder TEXT NOT NULL);
CREATE TABLE OEMs             (OEM_ID INTEGER PRIMARY KEY, OEM_Turbine_Supplier TEXT NOT NULL);
CREATE TABLE NEMMCOClasses    (NEMMCOClass_ID INTEGER PRIMARY KEY, NEMMCOClass TEXT NOT NULL);
CREATE TABLE GenTechs         (GenTech_ID INTEGER PRIMARY KEY, [Generation Technology] TEXT NOT NULL);
CREATE TABLE UnitFuels        (UnitFuel_ID INTEGER PRIMARY KEY, UnitFuel TEXT NOT NULL);
CREATE TABLE ParticipantTypes (ParticipantType_ID INTEGER PRIMARY KEY, ParticipantType TEXT NOT NULL);
-- Stations/Units/Nodes must have no [Date], no period-like columns and no Facility_ID (unqualified names in joins)
CREATE TABLE Stations (Station_ID INTEGER PRIMARY KEY, Station_Name TEXT NOT NULL,
                       Node_ID INTEGER NOT NULL REFERENCES Nodes(Node_ID),
                       Owner_ID INTEGER NOT NULL, Trader_ID INTEGER NOT NULL, Bidder_ID INTEGER NOT NULL);
CREATE TABLE Units (Unit_ID INTEGER PRIMARY KEY, Nemmco_ID TEXT NOT NULL,
                    Station_ID INTEGER NOT NULL REFERENCES Stations(Station_ID),
                    [Class-ParticipantType_ID] INTEGER NOT NULL,  -- 3 = generator, 5/6 = scheduled load
                    [Class-FuelType_ID] INTEGER NOT NULL, [Class-NEMMCOClass_ID] INTEGER NOT NULL, -- 3 = market scheduled
                    [Class-OEM_ID] INTEGER NOT NULL, [Class-GenTech_ID] INTEGER NOT NULL,
                    [Average Emissions Factors Tonnes per MWh sent out] REAL,
                    LossFactor REAL, AuxillaryFactor REAL, CoalQuality REAL, HeatRate REAL);
CREATE VIEW [Unit Details] AS
SELECT u.Unit_ID, u.Nemmco_ID,
       u.[Class-OEM_ID] AS OEM_ID, o.OEM_Turbine_Supplier,
       u.[Class-NEMMCOClass_ID] AS NEMMCOClass_ID, c.NEMMCOClass,
       u.[Class-GenTech_ID] AS GenTech_ID, g.[Generation Technology],
       u.[Class-FuelType_ID] AS UnitFuel_ID, f.UnitFuel,
       s.Station_ID, s.Station_Name,
       s.Bidder_ID, b.Bidder, s.Owner_ID, w.Owner, s.Trader_ID, t.Trader,
       n.Region_ID, r.Region_Name,
       u.[Average Emissions Factors Tonnes per MWh sent out], u.LossFactor, u.AuxillaryFactor, u.CoalQuality, u.HeatRate
FROM Units u
JOIN Stations s ON s.Station_ID = u.Station_ID JOIN Nodes n ON n.Node_ID = s.Node_ID JOIN Regions r ON r.Region_ID = n.Region_ID
JOIN OEMs o ON o.OEM_ID = u.[Class-OEM_ID] JOIN NEMMCOClasses c ON c.NEMMCOClass_ID = u.[Class-NEMMCOClass_ID]
JOIN GenTechs g ON g.GenTech_ID = u.[Class-GenTech_ID] JOIN UnitFuels f ON f.UnitFuel_ID = u.[Class-FuelType_ID]
JOIN Bidders b ON b.Bidder_ID = s.Bidder_ID JOIN Owners w ON w.Owner_ID = s.Owner_ID JOIN Traders t ON t.Trader_ID = s.Trader_ID;
CREATE TABLE NLinks (NLink_ID INTEGER PRIMARY KEY, Nemmco_ID TEXT NOT NULL, Other_Data TEXT,
                     From_Region_ID INTEGER REFERENCES Regions(Region_ID), To_Region_ID INTEGER REFERENCES Regions(Region_ID));

-- ===== data tables: one row per (key, day); the key references the entity table the server takes its keys from =====
CREATE TABLE Demand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Avail (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Avail1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE IntermittentGeneration (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Gen1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE RegionMeteredDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, MeteredDemand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Lower5MinDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Lower60SecDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Lower6SecDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE LowerRegDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Raise5MinDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Raise60SecDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE Raise6SecDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE RaiseRegDemand (Facility_ID INTEGER NOT NULL REFERENCES Facilities(Facility_ID), [Date] DATETIME NOT NULL, Demand1..48 REAL, PRIMARY KEY (Facility_ID, [Date]));
CREATE TABLE PoolPrice (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE CumulPrice (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Cumul1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE Lower5Min (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE Lower60Sec (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE Lower6Sec (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE LowerReg (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE Raise5Min (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE Raise60Sec (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE Raise6Sec (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE RaiseReg (Region_ID INTEGER NOT NULL REFERENCES Regions(Region_ID), [Date] DATETIME NOT NULL, Price1..48 REAL, PRIMARY KEY (Region_ID, [Date]));
CREATE TABLE UnitGen (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, Gen1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE UnitMeteredGen (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, MeteredGen1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE UnitAvail (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, Avail1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE SentOutGeneration (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, SentOut1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE NodalGeneration1 (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, NodalGen1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE Revenue (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, Revenue1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE EnergyUse (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, Energy1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE CoalBurn (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, CoalUse1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE UnitEmissions (Unit_ID INTEGER NOT NULL REFERENCES Units(Unit_ID), [Date] DATETIME NOT NULL, Emissions1..48 REAL, PRIMARY KEY (Unit_ID, [Date]));
CREATE TABLE NTransfer (NLink_ID INTEGER NOT NULL REFERENCES NLinks(NLink_ID), [Date] DATETIME NOT NULL, Trn1..48 REAL, PRIMARY KEY (NLink_ID, [Date]));
CREATE TABLE NLoss (NLink_ID INTEGER NOT NULL REFERENCES NLinks(NLink_ID), [Date] DATETIME NOT NULL, Loss1..48 REAL, PRIMARY KEY (NLink_ID, [Date]));
CREATE TABLE NImportLimit (NLink_ID INTEGER NOT NULL REFERENCES NLinks(NLink_ID), [Date] DATETIME NOT NULL, Limit1..48 REAL, PRIMARY KEY (NLink_ID, [Date]));
CREATE TABLE NExportLimit (NLink_ID INTEGER NOT NULL REFERENCES NLinks(NLink_ID), [Date] DATETIME NOT NULL, Limit1..48 REAL, PRIMARY KEY (NLink_ID, [Date]));
