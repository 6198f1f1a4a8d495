/*
 * Lists the units a value can carry, and attaches to most of them a DisplayName label and one or
 * more Format attributes. Each Format holds two .NET custom numeric format strings and, in most
 * units, a pair of numeric bounds. In the banded units the bounds chain end to end from
 * double.MinValue to double.MaxValue. Each higher band's strings carry one more scaling comma just
 * before the decimal point, so the number is divided by a further 1,000 to match the larger
 * suffix.
 */
namespace NEM_Review_Client.NRDataTypes
{
    /// <summary>
    /// Number has no attributes, and the last three members carry only a DisplayName, so no format
    /// strings are declared for them here.
    /// </summary>
    public enum Unit
    {
        [DisplayName("")]
        None,
        /// <summary>
        /// For 2,500 the 1e3 band string "###,###,##0,.###" divides by 1,000 through the comma
        /// before the point and gives "2.5 GWh". Its partner "###,###,##0,.00#" forces two decimals
        /// and gives "2.50 GWh". In each pair the first string keeps its decimals optional, and the
        /// second always shows at least two.
        /// </summary>
        [Format("###,###,###,##0 MWh", "###,###,###,##0.00 MWh", double.MinValue, 1e3)]
        [Format("###,###,##0,.### GWh", "###,###,##0,.00# GWh", 1e3, 1e6)]
        [Format("###,##0,,.###### TWh", "###,##0,,.00#### TWh", 1e6, double.MaxValue)]
        MWh,
        [Format("###,###,###,##0 MW", "###,###,###,##0.00 MW", double.MinValue, 1e3)]
        [Format("###,###,##0,.### GW", "###,###,##0,.00# GW", 1e3, 1e6)]
        [Format("###,##0,,.###### TW", "###,##0,,.00#### TW", 1e6, double.MaxValue)]
        MW,
        /// <summary>
        /// Money bands scale first at 1e6 rather than 1e3, using two commas for M and three for B.
        /// For example, 3,400,000 in the middle band prints "$3.4M /MWh". The "$" and suffixes are
        /// literal text in the pattern.
        /// </summary>
        [DisplayName("$/MWh")]
        [Format("$###,###,###,##0 /MWh", "$###,###,###,##0.00 /MWh", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MWh", "$###,##0,,.00####M /MWh", 1e6, 1e9)]
        [Format("$##0,,,.########B /MWh", "$##0,,,.00######B /MWh", 1e9, double.MaxValue)]
        DollarspMWh,
        [DisplayName("$/MW")]
        [Format("$###,###,###,##0 /MW", "$###,###,###,##0.00 /MW", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MW", "$###,##0,,.00####M /MW", 1e6, 1e9)]
        [Format("$##0,,,.########B /MW", "$##0,,,.00######B /MW", 1e9, double.MaxValue)]
        DollarspMW,
        [DisplayName("$/hr")]
        [Format("$###,###,###,##0 /hr", "$###,###,###,##0.00 /hr", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /hr", "$###,##0,,.00####M /hr", 1e6, 1e9)]
        [Format("$##0,,,.########B /hr", "$##0,,,.00######B /hr", 1e9, double.MaxValue)]
        DollarspHour,
        /// <summary>
        /// Unlike the banded units, this Format passes no bounds, only the two pattern strings.
        /// </summary>
        [DisplayName("$/MW-?")]
        [Format("$###,###,###,##0 /MW-?", "$###,###,###,##0.00 /MW-?")]
        DollarspMWRes,
        [DisplayName("$/MW-day")]
        [Format("$###,###,###,##0 /MW-Day", "$###,###,###,##0.00 /MW-Day", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MW-Day", "$###,##0,,.00####M /MW-Day", 1e6, 1e9)]
        [Format("$##0,,,.########B /MW-Day", "$##0,,,.00######B /MW-Day", 1e9, double.MaxValue)]
        DollarspMWDay,
        [DisplayName("$/MW-week")]
        [Format("$###,###,###,##0 /MW-wk", "$###,###,###,##0.00 /MW-wk", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MW-wk", "$###,##0,,.00####M /MW-wk", 1e6, 1e9)]
        [Format("$##0,,,.########B /MW-wk", "$##0,,,.00######B /MW-wk", 1e9, double.MaxValue)]
        DollarspMWWeek,
        [DisplayName("$/MW-month")]
        [Format("$###,###,###,##0 /MW-mth", "$###,###,###,##0.00 /MW-mth", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MW-mth", "$###,##0,,.00####M /MW-mth", 1e6, 1e9)]
        [Format("$##0,,,.########B /MW-mth", "$##0,,,.00######B /MW-mth", 1e9, double.MaxValue)]
        DollarspMWMonth,
        [DisplayName("$/MW-quarter")]
        [Format("$###,###,###,##0 /MW-qtr", "$###,###,###,##0.00 /MW-qtr", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MW-qtr", "$###,##0,,.00####M /MW-qtr", 1e6, 1e9)]
        [Format("$##0,,,.########B /MW-qtr", "$##0,,,.00######B /MW-qtr", 1e9, double.MaxValue)]
        DollarspMWQuarter,
        [DisplayName("$/MW-year")]
        [Format("$###,###,###,##0 /MW-yr", "$###,###,###,##0.00 /MW-yr", double.MinValue, 1e6)]
        [Format("$###,##0,,.######M /MW-yr", "$###,##0,,.00####M /MW-yr", 1e6, 1e9)]
        [Format("$##0,,,.########B /MW-yr", "$##0,,,.00######B /MW-yr", 1e9, double.MaxValue)]
        DollarspMWYear,
        /// <summary>
        /// The % placeholder in a .NET numeric format multiplies the value by 100, so 0.125 prints
        /// "12.5 %" with the first string and "12.50 %" with the second.
        /// </summary>
        [DisplayName("%")]
        [Format("###,###,###,##0.0 %", "###,###,###,##0.00 %")]
        Percent,
        /// <summary>
        /// No scaling comma appears, so hours always print unscaled however large they get.
        /// </summary>
        [Format("###,###,###,##0 hrs", "###,###,###,##0.00 hrs")]
        Hours,
        Number,
        /// <summary>
        /// Plain dollars allow more optional decimals in the M and B bands than the per-unit rates
        /// do, so more precision survives the division by 1e6 or 1e9.
        /// </summary>
        [DisplayName("$")]
        [Format("$###,###,###,##0", "$###,###,###,##0.00", double.MinValue, 1e6)]
        [Format("$###,##0,,.#########M", "$###,##0,,.00#######M", 1e6, 1e9)]
        [Format("$##0,,,.###########B", "$##0,,,.00#########B", 1e9, double.MaxValue)]
        Dollars,
        /// <summary>
        /// Same 1e3 and 1e6 band layout as MWh, stepping the suffix from MJ to GJ to TJ.
        /// </summary>
        [DisplayName("MJ")]
        [Format("###,###,###,##0 MJ", "###,###,###,##0.00 MJ", double.MinValue, 1e3)]
        [Format("###,###,##0,.### GJ", "###,###,##0,.00# GJ", 1e3, 1e6)]
        [Format("###,##0,,.###### TJ", "###,##0,,.00#### TJ", 1e6, double.MaxValue)]
        Joules,
        [DisplayName("MJ/hr")]
        [Format("###,###,###,##0 MJ/hr", "###,###,###,##0.00 MJ/hr", double.MinValue, 1e3)]
        [Format("###,###,##0,.### GJ/hr", "###,###,##0,.00# GJ/hr", 1e3, 1e6)]
        [Format("###,##0,,.###### TJ/hr", "###,##0,,.00#### TJ/hr", 1e6, double.MaxValue)]
        JoulespHour,
        [DisplayName("Tonnes/hour")]
        [Format("###,###,###,##0 t/hr", "###,###,###,##0.00 t/hr", double.MinValue, 1e3)]
        [Format("###,###,##0,.### kt/hr", "###,###,##0,.00# kt/hr", 1e3, 1e6)]
        [Format("###,##0,,.###### Mt/hr", "###,##0,,.00#### Mt/hr", 1e6, double.MaxValue)]
        TonnespHr,
        [DisplayName("Tonnes")]
        [Format("###,###,###,##0 t", "###,###,###,##0.00 t", double.MinValue, 1e3)]
        [Format("###,###,##0,.### kt", "###,###,##0,.00# kt", 1e3, 1e6)]
        [Format("###,##0,,.###### Mt", "###,##0,,.00#### Mt", 1e6, double.MaxValue)]
        Tonnes,
        [DisplayName("Tonnes CO2/hour")]
        [Format("###,###,###,##0 t/hr", "###,###,###,##0.00 t/hr", double.MinValue, 1e3)]
        [Format("###,###,##0,.### kt/hr", "###,###,##0,.00# kt/hr", 1e3, 1e6)]
        [Format("###,##0,,.###### Mt/hr", "###,##0,,.00#### Mt/hr", 1e6, double.MaxValue)]
        TonnesCO2pHr,
        [DisplayName("Tonnes CO2")]
        [Format("###,###,###,##0 t", "###,###,###,##0.00 t", double.MinValue, 1e3)]
        [Format("###,###,##0,.### kt", "###,###,##0,.00# kt", 1e3, 1e6)]
        [Format("###,##0,,.###### Mt", "###,##0,,.00#### Mt", 1e6, double.MaxValue)]
        TonnesCO2,
        /// <summary>
        /// Even the lowest band has a scaling comma, so kilograms print as tonnes: 4,000 gives "4
        /// t", and the two-decimal pattern turns 2,500 into "2.50 t". The kt and Mt bands therefore
        /// start at 1e6 and 1e9, a thousand times higher than for Tonnes.
        /// </summary>
        [DisplayName("Kilograms")]
        [Format("###,###,###,##0,. t", "###,###,###,##0,.00 t", double.MinValue, 1e6)]
        [Format("###,###,##0,,.### kt", "###,###,##0,,.00# kt", 1e6, 1e9)]
        [Format("###,##0,,,.###### Mt", "###,##0,,,.00#### Mt", 1e9, double.MaxValue)]
        Kg,
        /// <summary>
        /// Mirrors Kg, printing a kilograms-per-hour value as t/hr, kt/hr or Mt/hr.
        /// </summary>
        [DisplayName("kg/hour")]
        [Format("###,###,###,##0,. t/hr", "###,###,###,##0,.00 t/hr", double.MinValue, 1e6)]
        [Format("###,###,##0,,.### kt/hr", "###,###,##0,,.00# kt/hr", 1e6, 1e9)]
        [Format("###,##0,,,.###### Mt/hr", "###,##0,,,.00#### Mt/hr", 1e9, double.MaxValue)]
        KgpHr,
        [DisplayName("HHV MJ/MWh sent-out")]
        HHV_MJpMWh_sentout,
        [DisplayName("tonnes CO2e/MWh sent-out")]
        TonnesCO2epMWh_sentout,
        [DisplayName("MJ/kg")]
        MJpkg
    }
}
