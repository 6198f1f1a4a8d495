/*
 * Defines the enumerations that say what the client can chart and how: the series catalogue in
 * NRDataSet, the entity kinds in DatabaseObjectTypes, time resolutions, aggregations, date filters
 * and graph styles. Most of the meaning sits in attributes on the members, such as display names,
 * units, tiers, series groups and data prerequisites. These attributes are read by reflection, as
 * NRDataTypeAttributeHandler does for ExtraInformation. Each [Flags] enum gives every basic member
 * its own bit, so values combine with | and are tested with &. The prerequisite attributes on
 * NRDataSet point back into DatabaseObjectTypes, which ties the two enums together.
 */
using System;
using System.ComponentModel;

namespace NEM_Review_Client.NRDataTypes
{
    /// <summary>
    /// Quarters is 0, so a field left unset reads as Quarters.
    /// </summary>
    public enum QuartersMode { Quarters, Seasons };
    /// <summary>
    /// Leave is 0 and so the default; Exclude, Include and Only follow as 1, 2 and 3.
    /// </summary>
    public enum PublicHoliday { Leave, Exclude, Include, Only };
    /// <summary>
    /// The values do not follow declaration order: None is 0, NotEquals 1, Equals 2 and In 3, and
    /// NotIn takes 4 because it follows In. In and NotIn are the tests that the NRDataSet
    /// prerequisite attributes pass together with a list of fuel names.
    /// </summary>
    public enum CheckOnValueOfDBObject { None, Equals = 2, NotEquals = 1, In = 3, NotIn };
    /// <summary>
    /// Local is 1, Network (the shared Access database) follows at 2 and Web is fixed at 3.
    /// </summary>
    public enum DatabaseType { None, Local, Network, Web = 3 };
    /// <summary>
    /// HideSavedRemoveNew is 0 and so the default; the members count up to AlwaysAsk at 3.
    /// </summary>
    public enum CloseTabBehavior { HideSavedRemoveNew,HideAll, RemoveAll, AlwaysAsk };

    /// <summary>
    /// Peak is 0, so an unset filter is Peak rather than All; Custom is 3.
    /// </summary>
    public enum FilterTypes
    {
        [DisplayName("Peak")]
        Peak,
        [DisplayName("Off Peak")]
        OffPeak,
        [DisplayName("")]
        All,
        [DisplayName("Filtered")]
        Custom,
    };

    /// <summary>
    /// Point sits at 0x100 rather than the next free bit 0x40, leaving 0x40 and 0x80 unassigned.
    /// </summary>
    [Flags]
    public enum GraphTypes
    {
        /// <summary>
        /// None is 0, so HasFlag(GraphTypes.None) is true for every value; test for no style with
        /// == GraphTypes.None instead.
        /// </summary>
        None        = 0x00,
        Line        = 0x01,
        Bar         = 0x02,
        Area        = 0x04,
        Scatter     = 0x08,
        LineStep    = 0x10,
        /// <summary>
        /// Styles combine by OR: Line | StackedLine gives 0x21, and (value &amp;
        /// GraphTypes.StackedLine) != 0 tells whether a value includes that style.
        /// </summary>
        StackedLine = 0x20,
        Point       = 0x100
    };

    [Flags]
    public enum Models
    {
        /// <summary>
        /// Bronze to Platinum take one bit each, from 0x01 to 0x08, so a tier set such as Silver |
        /// Gold | Platinum is 0x0E. A tier belongs to a set when the AND of the two is non-zero.
        /// </summary>
        None        = 0x00,
        Bronze      = 0x01,
        Silver      = 0x02,
        Gold        = 0x04,
        Platinum    = 0x08,
        /// <summary>
        /// The tiers allowed to build each kind of chart, read from the [Models] on its builder.
        /// </summary>
        Trending     = Bronze | Silver | Gold | Platinum,
        /// <summary>
        /// Trending, Comparison, Distribution and Scatter all equal 0x0F, so they are aliases of
        /// one value. Enum.ToString and Enum.GetName on 0x0F may return any of the four names, and
        /// any two of them compare equal. This Scatter is Models.Scatter, which is separate from
        /// GraphTypes.Scatter (0x08).
        /// </summary>
        Comparison   = Bronze | Silver | Gold | Platinum,
        Distribution = Bronze | Silver | Gold | Platinum,
        Scatter      = Bronze | Silver | Gold | Platinum
    };

    /// <summary>
    /// Backed by long, so bits above 2^31 are available. Every named kind here is a single power of
    /// two, from 1 (2^0) to 4194304 (2^22), so a set of kinds is their OR: GeneratorFuel |
    /// GeneratorStation is 48. Enum.ToString on such a combined value gives the comma-separated
    /// list "GeneratorFuel, GeneratorStation", which IsExtraInformation cannot match to one field.
    /// </summary>
    [Flags]
    public enum DatabaseObjectTypes : long
    {
        /// <summary>
        /// None is 0, the empty set; it carries no ExtraInformation, so IsExtraInformation returns
        /// false for it.
        /// </summary>
        None                            = 0,
        [DisplayName("NEMMCO ID", "", "Units")]
        GeneratorUnit                   = 1,
        [DisplayName("OEM Turbine Supplier", "", "OEM Turbine Suppliers")]
        GeneratorOEMTurbineSupplier     = 2,
        [DisplayName("NEMMCO Class", "", "NEMMCO Classes")]
        GeneratorNEMMCOClass            = 4,
        [DisplayName("Generation Technology", "", "Generation Technologies")]
        GeneratorTechnology             = 8,
        [DisplayName("Fuel", "", "Fuels")]
        GeneratorFuel                   = 16,
        [DisplayName("Station", "", "Stations")]
        GeneratorStation                = 32,
        [DisplayName("Bidder", "", "Bidders")]
        GeneratorBidder                 = 64,
        [DisplayName("Owner", "", "Owners")]
        GeneratorOwner                  = 128,
        [DisplayName("Trader", "", "Traders")]
        GeneratorTrader                 = 256,
        [DisplayName("Region", "", "Regions")]
        GeneratorRegion                 = 512,
        /// <summary>
        /// Facility has the same display strings as GeneratorRegion and Region, so the text alone
        /// does not tell these three kinds apart; compare the enum values instead.
        /// </summary>
        [DisplayName("Region", "", "Regions")]
        Facility                        = 1024,
        [DisplayName("Scheduled Load")]
        ScheduledLoad                   = 2048,
        [DisplayName("Region", "", "Regions")]
        Region                          = 4096,
        [DisplayName("Interconnector")]
        Interconnector                  = 8192,
        [DisplayName("All Facilities")]                                                    
        FacilityAll                     = 16384,
        [DisplayName("Facility Group", "", "Regional Areas")]
        FacilityMainLand                = 32768,
        /// <summary>
        /// IsExtraInformation returns true only for the five members tagged ExtraInformation,
        /// GeneratorEmissionFactors through GeneratorHeatRate (65536 to 1048576). These are also
        /// the kinds named first in the NRDataSet DataIsAvailableIf and DataIsBlockedIfNot
        /// attributes. Three of them also carry a Unit, but the loss and auxiliary factors carry
        /// none.
        /// </summary>
        [DisplayName("Emissions Factor")]
        [ExtraInformation]
        [Unit(Unit.TonnesCO2epMWh_sentout)]
        GeneratorEmissionFactors        = 65536,
        [DisplayName("Loss Factor")]
        [ExtraInformation]
        GeneratorLossFactors            = 131072,
        [DisplayName("Auxillary Factor")]
        [ExtraInformation]
        GeneratorAuxillaryFactors       = 262144,
        [DisplayName("Coal Quality")]
        [ExtraInformation]
        [Unit(Unit.MJpkg)]
        GeneratorCoalQuality            = 524288,
        [DisplayName("Heat Rate")]
        [ExtraInformation]
        [Unit(Unit.HHV_MJpMWh_sentout)]
        GeneratorHeatRate               = 1048576,
        /// <summary>
        /// Kinds the callers test for that no entity loader creates.
        /// </summary>
        CID                             = 2097152,
        /// <summary>
        /// MultipleGenerators is 2^22, the highest bit in use; a new kind would take 8388608 (2^23)
        /// to stay on a single free bit.
        /// </summary>
        MultipleGenerators              = 4194304,
    };

    /// <summary>
    /// An enum of series data for generators, stations and facilities
    /// </summary>
    public enum NRDataSet
    {
        /// <summary>
        /// A plain, non-Flags enum, numbered from None = 0 upward in declaration order except for
        /// the explicit InterconnectorImport = 19. None carries no attributes, so looking up
        /// SeriesOption, Unit or Models on it finds nothing.
        /// </summary>
        None,
        #region -- Values at the station -- 
        /// <summary>
        /// Unit and TotalUnit pair a rate with an amount, such as MW with MWh or DollarspHour with
        /// Dollars. Percentages and counts use the same unit for both.
        /// </summary>
        [SeriesOption("Generators", 0)]
        [DisplayName("Target Generation (As Generated)")]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The target gross electrical output of the unit averaged over the trading interval (used by the dispatch engine).")]
        GeneratorOutput,
        /// <summary>
        /// Every member with a SeriesOption also has a Models tier set, and there are only three
        /// such sets. One is Bronze | Silver | Gold | Platinum (0x0F, the value of the Models
        /// aliases), one is Silver | Gold | Platinum (0x0E), and one is Bronze | Silver (0x03),
        /// used only by the two metered series.
        /// </summary>
        [SeriesOption("Generators", 3)]
        [DisplayName("Available Generation (As Generated)")]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The generator's declared generation capacity for the trading period (bid energy availability).")]
        GeneratorAvailability,
        /// <summary>
        /// Both Unit and TotalUnit are Percent here, so a total is still a percentage. With 300 MW
        /// of demand against 400 MW available, the formula in the description gives 300 x 100 / 400
        /// = 75.
        /// </summary>
        [SeriesOption("Generators", 4)]
        [DisplayName("Utilization (As Generated)")]
        [Unit(Unit.Percent)]
        [TotalUnit(Unit.Percent)]
        [DerivedData(true)]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The demand as a percentage of available generation in the facility. [Demand x 100 / Available Generation].")]
        GeneratorUtilization,

        /// <summary>
        /// The Regions group uses SeriesOption numbers 0 to 7 once each, although its members are
        /// declared in a different order from those numbers.
        /// </summary>
        [SeriesOption("Regions", 2)]
        [DisplayName("Target Demand")]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The total non-dispatchable loads for each facility. This reflects the price independent demand used by the NEM Dispatch Engine (NEMDE) to calculate dispatch and pricing. This is the demand as generated.")]
        FacilityDemand,
        [SeriesOption("Regions", 4)]
        [DisplayName("Available Generation")]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The total generation made available by the units in the facility. (As Generated).")]
        FacilityAvail,
        [SeriesOption("Regions", 5)]
        [DisplayName("Intermittent Generation")]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The total non-scheduled generation in a facility. This generation is deducted from the facility's demand.")]
        FacilityIntermittentGen,
        [SeriesOption("Regions", 7)]
        [DisplayName("Utilization")]
        [Unit(Unit.Percent)]
        [TotalUnit(Unit.Percent)]
        [DerivedData(true)]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The demand as a percentage of available generation in the facility. [Demand x 100 / Available Generation].")]
        FacilityPercentDemand,

        /// <summary>
        /// The requirement series take SeriesOption numbers 8 to 15, in the same order as the
        /// prices at 0 to 7: lower 5 minutes, 60 seconds, 6 seconds, regulated, then the same four
        /// for raise. So each requirement's number is its price's number plus 8; for example, Raise
        /// 60 Seconds Price is 5 and the matching requirement is 13.
        /// </summary>
        [SeriesOption("FCAS", 8)]
        [DisplayName("Lower 5 Minutes Requirement")]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Description("The FCAS requirement in the region.")]
        FacilityLower5MinReq,
        [SeriesOption("FCAS", 9)]
        [DisplayName("Lower 60 Seconds Requirement")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The FCAS requirement in the region.")]
        FacilityLower60SecReq,
        [SeriesOption("FCAS", 10)]
        [DisplayName("Lower 6 Seconds Requirement")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The FCAS requirement in the region.")]
        FacilityLower6SecReq,
        [SeriesOption("FCAS", 11)]
        [DisplayName("Lower Regulated Requirement")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The FCAS requirement in the region.")]
        FacilityLowerRegReq,

        [SeriesOption("FCAS", 12)]
        [DisplayName("Raise 5 Minutes Requirement")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        FacilityRaise5MinReq,
        [SeriesOption("FCAS", 13)]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [DisplayName("Raise 60 Seconds Requirement")]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The FCAS requirement in the region.")]
        FacilityRaise60SecReq,
        [SeriesOption("FCAS", 14)]
        [DisplayName("Raise 6 Seconds Requirement")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("Raise 6 Seconds Requirement.")]
        FacilityRaise6SecReq,
        [SeriesOption("FCAS", 15)]
        [DisplayName("Raise Regulated Requirement")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The FCAS requirement in the region.")]
        FacilityRaiseRegReq,

        /// <summary>
        /// The Interconnectors group uses SeriesOption numbers 0, 1 and 3 to 6; Export Limit has 3
        /// and Import Limit has 4, even though Import is declared first.
        /// </summary>
        [SeriesOption("Interconnectors", 0)]
        [DisplayName("Flow")]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        InterconnectorFlow,
        [SeriesOption("Interconnectors", 1)]
        [DisplayName("Loss")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The amount of power lost during transfer across the interconnector.")]
        InterconnectorLoss,
        
        /// <summary>
        /// The explicit 19 leaves 18 unassigned, and each later member counts on from here:
        /// InterconnectorExport is 20, RegionPoolPrice 21, and so on up to Distribution at 48.
        /// Changing this value or inserting a member above it shifts all of those numbers.
        /// </summary>
        [SeriesOption("Interconnectors", 4)]
        [DisplayName("Import Limit")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [DerivedData(true)]
        [TotalUnit(Unit.MWh)]
        [Description("The approximate import limit on the interconnector during the trading period.")]
        InterconnectorImport = 19,
        [SeriesOption("Interconnectors", 3)]
        [DisplayName("Export Limit")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [DerivedData(true)]
        [TotalUnit(Unit.MWh)]
        [Description("The approximate export limit on the interconnector during the trading period.")]
        InterconnectorExport,
        /// <summary>
        /// Price series pair DollarspMWh with DollarspMWRes, while the energy series above pair MW
        /// with MWh.
        /// </summary>
        [SeriesOption("Regions", 0)]
        [DisplayName("Pool Price")]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The Regional Reference Price (RRP), or spot price, for power in the region.")]
        RegionPoolPrice,
        
        [SeriesOption("FCAS", 0)]
        [DisplayName("Lower 5 Minutes Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionLower5MinPrice,
        [SeriesOption("FCAS", 1)]
        [DisplayName("Lower 60 Seconds Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionLower60SecPrice,
        [SeriesOption("FCAS", 2)]
        [DisplayName("Lower 6 Seconds Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionLower6SecPrice,
        [SeriesOption("FCAS", 3)]
        [DisplayName("Lower Regulated Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionLowerRegPrice,

        [SeriesOption("FCAS", 4)]
        [DisplayName("Raise 5 Minutes Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionRaise5MinPrice,
        [SeriesOption("FCAS", 5)]
        [DisplayName("Raise 60 Seconds Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionRaise60SecPrice,
        [SeriesOption("FCAS", 6)]
        [DisplayName("Raise 6 Seconds Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The FCAS requirement in the region.")]
        RegionRaise6SecPrice,
        [SeriesOption("FCAS", 7)]
        [DisplayName("Raise Regulated Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The price paid to generators for holding an FCAS reserve in the region.")]
        RegionRaiseRegPrice,
        #endregion

        #region -- Values at particular facilities -- 
        /// <summary>
        /// Every DataIsAvailableIf in this enum has a DataIsBlockedIfNot twin with the same
        /// arguments, so changing one means changing its twin as well. The one-argument form names
        /// only an ExtraInformation kind from DatabaseObjectTypes.
        /// </summary>
        [SeriesOption("Generators", 2)]
        [DisplayName("Generation (Sent Out)")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [DerivedData(true)]
        [TotalUnit(Unit.MWh)]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorAuxillaryFactors)]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorAuxillaryFactors)]
        [Description("The electrical output of a unit that leaves its station. [Generation (as Generated) * the station's auxiliary factor].")]
        GeneratorSentOutGen,
        [SeriesOption("Regions", 6)]
        [DisplayName("Surplus Generation")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [DerivedData(true)]
        [TotalUnit(Unit.MWh)]
        [Description("The excess available generation in the facility. [Available Generation - Demand].")]
        FacilitySurplasGen,
        [SeriesOption("Generators", 6)]
        [DisplayName("Unused Capacity")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [DerivedData(true)]
        [TotalUnit(Unit.MWh)]
        [Description("The amount of a generator's availability that is not being used. [Available Generation - Generation (As Generated)].")]
        GeneratorUnusedCapacity,
        [DisplayName("Number of Full Outages")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.Number)]
        [DerivedData(true)]
        [TotalUnit(Unit.Number)]
        GeneratorNoOfFullOutages,
        [DisplayName("Outage Length")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.Hours)]
        [TotalUnit(Unit.Hours)]
        [DerivedData(true)]
        GeneratorOutageLength,
        /// <summary>
        /// This series and GeneratorAvailability both use the SeriesOption pair ("Generators", 3).
        /// Two condition pairs are stacked here, one for the auxiliary factors and one for the loss
        /// factors, following the description's chain through Generation (Sent Out).
        /// </summary>
        [SeriesOption("Generators", 3)]
        [DisplayName("Generation (At the Node)")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [DerivedData(true)]
        [TotalUnit(Unit.MWh)]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorAuxillaryFactors)]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorLossFactors)]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorAuxillaryFactors)]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorLossFactors)]
        [Description("The electrical output of a unit that can reach the central node of a region. [Generation (Sent Out) * the unit's loss factor].")]
        GeneratorNodalGen,
        /// <summary>
        /// The Generators group uses SeriesOption numbers 0 to 4 and 6 to 10; no member here has 5.
        /// </summary>
        [SeriesOption("Generators", 7)]
        [DisplayName("Spot Revenue")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspHour)]
        [DerivedData(true)]
        [TotalUnit(Unit.Dollars)]
        [Description("The value of power being generated by the unit. [Generation (At the Node) * the region's pool price].")]
        GeneratorRevenue,
        [SeriesOption("Generators", 8)]
        [DisplayName("Energy Use")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.JoulespHour)]
        [DerivedData(true)]
        [TotalUnit(Unit.Joules)]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorHeatRate)]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorHeatRate)]
        [Description("The energy input into the generating unit. [Generation (Sent Out) * the unit's heat rate].")]
        GeneratorEnergyBurn,
        /// <summary>
        /// The four-argument form adds a second kind (GeneratorFuel), a CheckOnValueOfDBObject test
        /// and a list of values, here In with the two coal fuels. The fuel list appears in all four
        /// attributes, so a renamed fuel has to be changed in each one.
        /// </summary>
        [SeriesOption("Generators", 9)]
        [DisplayName("Coal Burnt")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.KgpHr)]
        [DerivedData(true)]
        [TotalUnit(Unit.Kg)]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorHeatRate, DatabaseObjectTypes.GeneratorFuel, CheckOnValueOfDBObject.In, new string[] { "Coal (black)", "Coal (brown)" })]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorCoalQuality, DatabaseObjectTypes.GeneratorFuel, CheckOnValueOfDBObject.In, new string[] { "Coal (black)", "Coal (brown)" })]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorHeatRate, DatabaseObjectTypes.GeneratorFuel, CheckOnValueOfDBObject.In, new string[] { "Coal (black)", "Coal (brown)" })]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorCoalQuality, DatabaseObjectTypes.GeneratorFuel, CheckOnValueOfDBObject.In, new string[] { "Coal (black)", "Coal (brown)" })]
        [Description("The amount of coal used by a unit. [Energy Use / Coal Quality].")]
        GeneratorCoalBurn,
        /// <summary>
        /// The test here is NotIn with "Water" and "Wind", the opposite of the In test on
        /// GeneratorCoalBurn. By the description's formula, 100 MW sent out at a factor of 0.9
        /// tonnes per MWh gives 90 in TonnesCO2pHr.
        /// </summary>
        [SeriesOption("Generators", 10)]
        [DisplayName("Greenhouse Emissions")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.TonnesCO2pHr)]
        [DerivedData(true)]
        [TotalUnit(Unit.TonnesCO2)]
        [DataIsAvailableIf(DatabaseObjectTypes.GeneratorEmissionFactors, DatabaseObjectTypes.GeneratorFuel, CheckOnValueOfDBObject.NotIn, new string[] { "Water", "Wind" })]
        [DataIsBlockedIfNot(DatabaseObjectTypes.GeneratorEmissionFactors, DatabaseObjectTypes.GeneratorFuel, CheckOnValueOfDBObject.NotIn, new string[] { "Water", "Wind" })]
        [Description("The greenhouse gas (CO2) emissions produced by a unit. [Generation (Sent Out) x the station's emission factor].")]
        GeneratorEmissions,
        /// <summary>
        /// Number has only Unit and TotalUnit, both Unit.Number; it has no DisplayName,
        /// SeriesOption or Models.
        /// </summary>
        [Unit(Unit.Number)]
        [TotalUnit(Unit.Number)]
        Number,
        /// <summary>
        /// 336 is 7 days of 48 half-hour trading periods; the TradingPeriod resolution is labelled
        /// Half Hourly.
        /// </summary>
        [SeriesOption("Regions", 1)]
        [DisplayName("Cumulative Price")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.DollarspMWh)]
        [TotalUnit(Unit.DollarspMWRes)]
        [Description("The total price of the previous 336 trading periods (i.e. 1 week) in the region.")]
        RegionCumulPrice,

        /// <summary>
        /// This is the only series in the "Scheduled Loads" SeriesOption group.
        /// </summary>
        [SeriesOption("Scheduled Loads", 0)]
        [DisplayName("Scheduled Load")]
        [Models(Models.Bronze | Models.Silver | Models.Gold | Models.Platinum)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The NW load of the scheduled unit during the trading period.")]
        GeneratorScheduledLoad,

        #endregion
        #region -- Value on an inter-regional interconnector -- 

        /// <summary>
        /// By the two descriptions, flows of 120, -80 and 0 MW give 120, 0 and 0 here and 0, 80 and
        /// 0 for InterconnectorImportsOnly, so in each period the two add up to the magnitude of
        /// Flow.
        /// </summary>
        [SeriesOption("Interconnectors", 5)]
        [DisplayName("North/West Flow")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [DerivedData(true)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The power exporting via the interconnector during the trading period. [Flow with values less than 0 set to 0].")]
        InterconnectorExportsOnly,
        [SeriesOption("Interconnectors", 6)]
        [DisplayName("South/East Flow")]
        [Models(Models.Silver | Models.Gold | Models.Platinum)]
        [DerivedData(true)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [Description("The power importing via the interconnector during the trading period. [The magnitude of (Flow with values greater than 0 set to 0)].")]
        InterconnectorImportsOnly,
        #endregion
        #region -- Metered Data -- 
        /// <summary>
        /// Only these two members carry DatabaseVersionRequired (both "7.3"), and only they are
        /// limited to Bronze | Silver. RegionMeteredDemand is the only member with an explicit
        /// DerivedData(false); UnitMeteredGeneration is marked true.
        /// </summary>
        [SeriesOption("Regions", 3)]
        [DisplayName("Metered Demand")]
        [Models(Models.Bronze | Models.Silver)]
        [DerivedData(false)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [DatabaseVersionRequired("7.3")]
        [Description("The 4 second SCADA demand for the region, averaged over the half-hour interval.")]
        RegionMeteredDemand,
        [SeriesOption("Generators", 1)]
        [DisplayName("Metered Generation (As Generated)")]
        [Models(Models.Bronze | Models.Silver)]
        [DerivedData(true)]
        [Unit(Unit.MW)]
        [TotalUnit(Unit.MWh)]
        [DatabaseVersionRequired("7.3")]
        [Description("The 5 minute SCADA generation for the unit, averaged over the half-hour interval. [i.e. for the period 1000, the average of the 5 minute scada at the points 935, 940, 945, 950, 955, 1000 and 1005].")]
        UnitMeteredGeneration,
        #endregion
        /// <summary>
        /// These have no SeriesOption, so no screen offers them: GENSTATUS is the outage chart's
        /// (its values are above zero where a unit has no availability), Distribution labels
        /// distribution bands.
        /// </summary>
        GENSTATUS, Distribution
    };

    public enum Resolution
    {
        /// <summary>
        /// TradingPeriod is 0, the default, and it is the only resolution whose ValidAggregations
        /// is RawData alone. Every other resolution lists Max, Mean, Median, Min and Total, and
        /// none of them lists RawData.
        /// </summary>
        [DisplayName("Trading Period", "Half Hourly")]
        [ValidAggregations(Aggregation.RawData)]
        TradingPeriod,
        [DisplayName("Day", "Daily")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        Day,
        [DisplayName("Week (end of)", "Weekly")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        Week,
        [DisplayName("Month", "Monthly")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        Month,
        [DisplayName("Quarter (end of)", "Quarterly")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        Quarter,
        /// <summary>
        /// The second DisplayName string repeats across pairs: CallendarYear and FinancialYear both
        /// give Annual, Day and DayOfWeek Daily, Month and MonthOfYear Monthly, and TradingPeriod
        /// and TimeOfDay Half Hourly. So that string alone does not identify a resolution.
        /// </summary>
        [DisplayName("Calendar Year", "Annual")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        CallendarYear,
        [DisplayName("Financial Year (end of)", "Annual")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        FinancialYear,
        [DisplayName("Time of Day", "Half Hourly")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        TimeOfDay,
        [DisplayName("Day of Week", "Daily")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        DayOfWeek,
        [DisplayName("Month of Year", "Monthly")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        MonthOfYear,
        [DisplayName("Everything", "")]
        [ValidAggregations(Aggregation.Max, Aggregation.Mean, Aggregation.Median, Aggregation.Min, Aggregation.Total)]
        Everything,
    }

    /// <summary>
    /// How to aggregate data from higher to lower resolution.
    /// </summary>
    public enum Aggregation
    {
        /// <summary>
        /// RawData is 0, the default, and the only member with a DisplayName; it appears only in
        /// the ValidAggregations of Resolution.TradingPeriod.
        /// </summary>
        [DisplayName("Raw Data")]
        RawData,

        /// <summary>
        /// Max is 1, Min 2, Total 3, Mean 4 and Median 5; the order in the ValidAggregations lists
        /// does not change these values.
        /// </summary>
        Max,
        Min,
        Total,
        Mean,
        Median,
    }

    [Flags]
    public enum Months
    {
        None        = 0x000,
        /// <summary>
        /// Each month takes bit (month - 1), so a DateTime.Month of 3 maps to 1 &lt;&lt; 2 = 0x004,
        /// which is March.
        /// </summary>
        January     = 0x001,
        February    = 0x002,
        March       = 0x004,
        April       = 0x008,
        May         = 0x010,
        June        = 0x020,
        July        = 0x040,
        August      = 0x080,
        September   = 0x100,
        October     = 0x200,
        November    = 0x400,
        December    = 0x800,
        /// <summary>
        /// All is 0xFFF (4095). A selection such as January | March is 0x005, and (selection &amp;
        /// Months.March) != 0 tests for a single month.
        /// </summary>
        All = (January | February | March | April |  May | June | July | August | September | October |November | December)
    };

    [Flags]
    public enum Days
    {
        None        = 0x00,
        /// <summary>
        /// Monday takes the lowest bit, but System.DayOfWeek numbers Sunday 0 and Monday 1. So a
        /// DayOfWeek d maps through 1 &lt;&lt; (((int)d + 6) % 7): Monday (1) gives 0x01, and
        /// Sunday (0) gives bit 6, which is 0x40.
        /// </summary>
        Monday      = 0x01,
        Tuesday     = 0x02,
        Wednesday   = 0x04,
        Thursday    = 0x08,
        Friday      = 0x10,
        Saturday    = 0x20,
        Sunday      = 0x40,
        /// <summary>
        /// All is 0x7F (127), the seven day bits together.
        /// </summary>
        All = (Monday | Tuesday | Wednesday | Thursday | Friday | Saturday | Sunday) 
    };

    public enum DateRangeType
    {
        /// <summary>
        /// Static is 0 and so the default; the others run from Days at 1 to CompleteQuarters at 8.
        /// Days and Months here share their names with the flag enums above, so they must be
        /// written as DateRangeType.Days and DateRangeType.Months.
        /// </summary>
        Static,
        Days,
        Months,
        Years,
        CompleteWeeks,
        CompleteMonths,
        CompleteCalendarYears,
        CompleteFiscalYears,
        CompleteQuarters,
    };

    /// <summary>
    /// Addition is 0 and so the default; Percentage is 4.
    /// </summary>
    public enum Operation { Addition, Subtraction, Multiplication, Division, Percentage }
}
