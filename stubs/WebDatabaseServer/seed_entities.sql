-- Stand-in for the market-data web service's database: the entity seed (3 regions, 3 demand areas
-- ("facilities"), 3 generating units + 1 scheduled load, 2 interconnectors). Dated rows are generated at start.
INSERT INTO Version VALUES ('Platinum', '7.3', 0);
INSERT INTO Regions VALUES (1, 'NSW1'), (2, 'VIC1'), (3, 'TAS1');
INSERT INTO Nodes VALUES (11, 'Sydney West', 1), (12, 'Thomastown', 2), (13, 'George Town', 3);
INSERT INTO Facilities VALUES (1, 'NSW', 11), (2, 'VIC', 12), (6, 'TAS', 13);   -- IDs 1..5 = "Mainland", 6 = "Other"
INSERT INTO Owners VALUES (1, 'Alpha Power'), (2, 'Beta Energy');
INSERT INTO Traders VALUES (1, 'Alpha Trading'), (2, 'Beta Trading');
INSERT INTO Bidders VALUES (1, 'Alpha Bidding'), (2, 'Beta Bidding');
INSERT INTO OEMs VALUES (1, 'Siemens'), (2, 'Vestas');
INSERT INTO NEMMCOClasses VALUES (3, 'Market Scheduled'), (7, 'Market Semi-Scheduled');
INSERT INTO GenTechs VALUES (1, 'Steam Turbine'), (2, 'Open Cycle Gas Turbine'), (3, 'Pump');
INSERT INTO UnitFuels VALUES (1, 'Coal (black)'), (2, 'Natural Gas'), (3, 'Water');   -- exact strings matter
INSERT INTO ParticipantTypes VALUES (3, 'Generator'), (5, 'Scheduled Load');
INSERT INTO Stations VALUES (1, 'Alpha', 11, 1, 1, 1), (2, 'Beta', 12, 2, 2, 2), (3, 'Gamma Pumps', 11, 1, 1, 1);
INSERT INTO Units VALUES
 (1, 'ALPHA1', 1, 3, 1, 3, 1, 1, 0.90, 0.98, 0.93, 24.0, 9800),
 (2, 'ALPHA2', 1, 3, 1, 3, 1, 1, 0.90, 0.98, 0.93, 24.0, 9800),
 (3, 'BETA1',  2, 3, 2, 3, 2, 2, 0.60, 0.99, 0.98, NULL, 11500),
 (4, 'GAMMAL1', 3, 5, 3, 3, 1, 3, NULL, 0.97, NULL, NULL, NULL);
INSERT INTO NLinks VALUES (1, 'VIC1-NSW1', NULL, 2, 1), (2, 'T-V-MNSP1', 'Basslink', 3, 2);
