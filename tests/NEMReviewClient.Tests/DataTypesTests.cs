/*
 * Checks two data types: a database entity reduced to a string and expanded back without loss, and
 * previous date ranges built from a reference day.
 */
using System;
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;
using Xunit;

namespace NEMReviewClient.Tests
{
    public class DataTypesTests
    {
        [Fact]
        public void DatabaseEntityRoundTripsThroughItsString()
        {
            // The primary object is listed first. The expected string keeps this order.
            var entity = new DatabaseEntity(new List<DatabaseObject>
            {
                new DatabaseObject(7, "Station A", DatabaseObjectTypes.GeneratorStation),
                new DatabaseObject(3, "NSW", DatabaseObjectTypes.GeneratorRegion),
            }, DatabaseObjectTypes.GeneratorStation);

            string reduced = entity.ReduceToString();
            DatabaseEntity expanded = DatabaseEntity.ExpandFromString(reduced);

            // Each object is written as {type|name|id}, in list order.
            Assert.Equal("{GeneratorStation|Station A|7}{GeneratorRegion|NSW|3}", reduced);
            Assert.Equal(entity, expanded);
            Assert.Equal(DatabaseObjectTypes.GeneratorStation, expanded.PrimaryDBType);
            // The expanded entity can be indexed by object type.
            Assert.Equal(3, expanded[DatabaseObjectTypes.GeneratorRegion].ID);
        }

        [Theory]
        [InlineData(DateRangeType.Days, 7, "2026-05-04", "2026-05-10")]
        [InlineData(DateRangeType.CompleteMonths, 3, "2026-02-01", "2026-04-30")]
        [InlineData(DateRangeType.CompleteQuarters, 2, "2025-10-01", "2026-03-31")]
        [InlineData(DateRangeType.CompleteFiscalYears, 1, "2024-07-01", "2025-06-30")]
        [InlineData(DateRangeType.CompleteWeeks, 1, "2026-05-03", "2026-05-09")]
        public void PreviousDateRangeCoversWholePeriodsBeforeTheDate(DateRangeType type, int units, string start, string end)
        {
            // All rows use the same reference day and a Sunday week start. Days ranges end on the
            // reference day itself. Each Complete range ends at the close of the last whole period
            // before the period that holds the reference day. For example, the reference day is a
            // Sunday, so the one complete week runs Sunday to Saturday and ends the day before.
            // Fiscal years run July to June.
            DateRange range = DateRange.PreviousDateRange(units, type, new DateTime(2026, 5, 10), DayOfWeek.Sunday);
            Assert.Equal(DateTime.Parse(start), range.StartDate);
            Assert.Equal(DateTime.Parse(end), range.EndDate);
        }

        [Fact]
        public void StaticRangeHasNoPreviousPeriod()
        {
            // A static range has no previous period, so this type is refused outright.
            Assert.Throws<NotImplementedException>(() => DateRange.PreviousDateRange(1, DateRangeType.Static, DateTime.Today, DayOfWeek.Sunday));
        }
    }
}
