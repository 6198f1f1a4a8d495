using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook.Helpers;

using Serilog;

namespace NEM_Review_Client.Workbook
{
    /// <summary>
    /// The recipe of a chart: its dates, masks, resolution, details and series builders. CreateGraph
    /// runs the pre-creation actions, builds every series, asks the subclass for its Graph and then
    /// runs the post-creation actions. Subclasses copy the protected fields in Clone and WriteTo.
    /// </summary>
    public abstract class GraphBuilder : IGraphDates, IGraphDetails, IResearchRequest, ICloneable, IDisposable, ICancellable
    {
        private readonly ILogger _logger = Log.ForContext<GraphBuilder>();
        private const string MainFunction = "Creating Graph";

        #region protected fields
        protected string _chartTitle = string.Empty;
        protected string author = string.Empty;
        protected ColorManager colourManager = new ColorManager();
        protected DateTime dateCreated = DateTime.Now;
        protected Days daysMask = Days.All;
        protected string description = string.Empty;
        protected DateTime startDateTime;
        protected DateTime endDateTime;
        /// <summary>
        /// 00:30 to 00:00 is the whole day, as in a new TimeRange.
        /// </summary>
        protected DateTime startTime = new DateTime(2000, 1, 1, 0, 30, 0);
        protected DateTime endTime = new DateTime(2000, 1, 2, 0, 0, 0);
        protected Months monthsMask = Months.All;
        protected string name = string.Empty;
        protected PublicHoliday pubHolidaysTreatment;
        protected Resolution resolution;
        protected bool negateMasks;
        #endregion protected fields

        private readonly SeriesBuilderCollection seriesBuilders;
        private readonly List<IPreGraphCreationAction> preGraphCreationEvents = new List<IPreGraphCreationAction>();
        private readonly List<IPostGraphCreationAction> postGraphCreationEvents = new List<IPostGraphCreationAction>();
        /// <summary>
        /// Replaced at the start of every build, so a Cancel aimed at an earlier build does not stop
        /// the next one.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private SynchronizationContext _reportContext;
        private bool _disposed;

        protected GraphBuilder()
        {
            seriesBuilders = new SeriesBuilderCollection(this);
        }

        public SeriesBuilderCollection SeriesBuilders => seriesBuilders;

        /// <summary>
        /// Run in order before the series are built; an action may add further actions, which run
        /// in the same build.
        /// </summary>
        public List<IPreGraphCreationAction> PreGraphCreationEvents => preGraphCreationEvents;

        /// <summary>
        /// Run in order on the new graph once its series are in place.
        /// </summary>
        public List<IPostGraphCreationAction> PostGraphCreationEvents => postGraphCreationEvents;

        /// <summary>
        /// Clones share it with this builder, so the designer's copy and the committed builder hand
        /// out colours from one palette.
        /// </summary>
        public ColorManager ColorManager => colourManager;

        public virtual bool CanExecute => SeriesBuilders.Count > 0;

        /// <summary>
        /// True when every series builder has the same resolution and aggregation (or there are
        /// none), so the series names can leave them out.
        /// </summary>
        public bool SeriesAreAllSameResolutionAndAggregation
            => SeriesBuilders.Select(sb => new { sb.Resolution, sb.Aggregation }).Distinct().Count() <= 1;

        #region IGraphDates Members
        public virtual DateRangeType DateRangeType { get; set; }

        public virtual int RelativeUnits { get; set; }

        /// <summary>
        /// The stored date for an absolute range; otherwise worked out from the relative units and
        /// the most recent date in the database on every read.
        /// </summary>
        public virtual DateTime StartDate
        {
            get => DateRangeType == DateRangeType.Static ? startDateTime : GetRelativeRange().StartDate;
            set => startDateTime = value;
        }

        public virtual DateTime EndDate
        {
            get => DateRangeType == DateRangeType.Static ? endDateTime : GetRelativeRange().EndDate;
            set => endDateTime = value;
        }

        public virtual Resolution Resolution
        {
            get => resolution;
            set => resolution = value;
        }

        public virtual Days DaysMask
        {
            get => daysMask;
            set => daysMask = value;
        }

        public virtual Months MonthsMask
        {
            get => monthsMask;
            set => monthsMask = value;
        }

        public virtual PublicHoliday PublicHolidaysTreatment
        {
            get => pubHolidaysTreatment;
            set => pubHolidaysTreatment = value;
        }

        public virtual DateTime StartTime
        {
            get => startTime;
            set => startTime = value;
        }

        public virtual DateTime EndTime
        {
            get => endTime;
            set => endTime = value;
        }

        public virtual bool NegateMasks
        {
            get => negateMasks;
            set => negateMasks = value;
        }

        private DateRange GetRelativeRange()
            => DateRange.PreviousDateRange(RelativeUnits, DateRangeType, DatabaseController.MostRecentDate, CommonProperties.GetInstance().StartOfWeek);
        #endregion IGraphDates Members

        #region IGraphDetails Members
        /// <summary>
        /// Until the user names the chart, it is named by the title its designer gives it.
        /// </summary>
        public string Name
        {
            get => string.IsNullOrEmpty(name) ? ChartTitle : name;
            set => name = value;
        }

        public string Description
        {
            get => description;
            set => description = value;
        }

        public string Author
        {
            get => author;
            set => author = value;
        }

        public DateTime DateCreated
        {
            get => dateCreated;
            set => dateCreated = value;
        }
        #endregion IGraphDetails Members

        public virtual string ChartTitle
        {
            get => _chartTitle;
            set => _chartTitle = value;
        }

        public abstract List<SeriesOptions> GetSeriesOptions();

        protected abstract Graph GetGraph();

        public abstract object Clone();

        /// <summary>
        /// Copies every setting and a copy of every series builder onto another builder of the same
        /// type.
        /// </summary>
        public abstract void WriteTo(GraphBuilder graph);

        /// <summary>
        /// True when both builders would make the same graph. The base compares everything through
        /// Equals.
        /// </summary>
        public virtual bool AreEqualForGraphCreationPurposes(GraphBuilder graph) => Equals(graph);

        #region Graph creation
        /// <summary>
        /// Builds the graph: the pre-creation actions, every series (in parallel, in builder
        /// order), the subclass' graph and the post-creation actions. Cancel ends it with an
        /// OperationCanceledException; a failure while building series arrives as a
        /// SeriesCreationException.
        /// </summary>
        public async Task<Graph> CreateGraph()
        {
            var cts = new CancellationTokenSource();
            Interlocked.Exchange(ref _cancellationTokenSource, cts);
            CancellationToken token = cts.Token;
            _reportContext = SynchronizationContext.Current;
            Graph graph = null;

            _logger.Information("Creating a {Type} with {Count} series", GetType().Name, SeriesBuilders.Count);
            ReportUpdate(new ActionUpdateReportedEventArgs(MainFunction, "Preparing the series", 0, ActionUpdateReportedEventArgs.ActionState.Starting));
            try
            {
                await Task.Run(() => RunPreGraphCreationEvents(token), token);
                token.ThrowIfCancellationRequested();

                List<SeriesBuilder> builders = SeriesBuilders.ToList();
                int made = 0;
                // A cancelled build says nothing more while its series finish in the background.
                Task<List<Series>> making = SeriesBuildersCoordinator.MakeSeries(builders, s =>
                {
                    int done = Interlocked.Increment(ref made);
                    if (!token.IsCancellationRequested)
                        ReportUpdate(new ActionUpdateReportedEventArgs(MainFunction, "Retrieving data", done * 100 / builders.Count));
                });
                List<Series> series = await WhenMadeOrCancelled(making, token);

                ReportUpdate(new ActionUpdateReportedEventArgs(MainFunction, "Drawing the graph", ActionUpdateReportedEventArgs.UnknownProgress));
                graph = GetGraph();
                foreach (Series s in series)
                {
                    graph.SeriesCollection.Add(s);
                }
                foreach (IPostGraphCreationAction action in PostGraphCreationEvents.ToList())
                {
                    action.DoAction(graph);
                }

                ReportUpdate(new ActionUpdateReportedEventArgs(101));
                return graph;
            }
            catch (OperationCanceledException)
            {
                _logger.Information("Creating the {Type} was cancelled", GetType().Name);
                graph?.Dispose();
                ReportUpdate(new ActionUpdateReportedEventArgs(ActionUpdateReportedEventArgs.UnknownProgress, true));
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Creating the {Type} failed", GetType().Name);
                graph?.Dispose();
                ReportUpdate(new ActionUpdateReportedEventArgs(MainFunction, ex.Message, ActionUpdateReportedEventArgs.UnknownProgress, ActionUpdateReportedEventArgs.ActionState.Failed));
                throw;
            }
        }

        private void RunPreGraphCreationEvents(CancellationToken token)
        {
            // Indexed, because an action may add the action that has to follow it.
            for (int i = 0; i < PreGraphCreationEvents.Count; i++)
            {
                token.ThrowIfCancellationRequested();
                PreGraphCreationEvents[i].DoAction(this);
            }
        }

        /// <summary>
        /// The parallel build itself cannot be stopped, so a cancel returns at once and the series
        /// it still makes are disposed when it ends.
        /// </summary>
        private static async Task<List<Series>> WhenMadeOrCancelled(Task<List<Series>> making, CancellationToken token)
        {
            var cancelled = new TaskCompletionSource<bool>();
            using (token.Register(() => cancelled.TrySetResult(true)))
            {
                if (await Task.WhenAny(making, cancelled.Task) != making)
                {
                    _ = making.ContinueWith(t =>
                    {
                        if (t.Status == TaskStatus.RanToCompletion)
                            DisposeAll(t.Result);
                        else
                            _ = t.Exception;
                    }, TaskScheduler.Default);
                    token.ThrowIfCancellationRequested();
                }
            }

            List<Series> series = await making;
            if (token.IsCancellationRequested)
            {
                DisposeAll(series);
                token.ThrowIfCancellationRequested();
            }
            return series;
        }

        private static void DisposeAll(IEnumerable<Series> series)
        {
            foreach (Series s in series)
            {
                s?.Dispose();
            }
        }

        /// <summary>
        /// Updates go to the thread that started the build, so listeners can touch their controls.
        /// </summary>
        private void ReportUpdate(ActionUpdateReportedEventArgs e)
        {
            ActionUpdateReportedDelegate handler = ActionUpdateReported;
            if (handler == null)
                return;

            SynchronizationContext context = _reportContext;
            if (context == null || context == SynchronizationContext.Current)
                handler(this, e);
            else
                context.Post(_ => handler(this, e), null);
        }
        #endregion Graph creation

        #region ICancellable Members
        public CancellationTokenSource CancellationTokenSource => _cancellationTokenSource;

        public event ActionUpdateReportedDelegate ActionUpdateReported;

        public bool CanBeCancelled => _cancellationTokenSource != null && _cancellationTokenSource.Token.CanBeCanceled;

        /// <summary>
        /// Stops the build in progress, if any; the build itself reports the abort.
        /// </summary>
        public void Cancel()
        {
            _cancellationTokenSource?.Cancel();
        }
        #endregion ICancellable Members

        #region IResearchRequest Members
        /// <summary>
        /// Writes a GraphBuilder element holding the settings and one SeriesBuilder element (with
        /// its Type) per series builder. ResearchItem adds the builder's own Type.
        /// </summary>
        public virtual XmlElement Save(XmlDocument saveDoc)
        {
            XmlElement element = saveDoc.CreateElement("GraphBuilder");
            element.SetAttribute("Name", name);
            element.SetAttribute("ChartTitle", _chartTitle);
            element.SetAttribute("Author", author);
            element.SetAttribute("Description", description);
            element.SetAttribute("DateCreated", DateToText(dateCreated));
            // The stored dates are written whatever the range type; a relative range works its
            // dates out again when read.
            element.SetAttribute("StartDate", DateToText(startDateTime));
            element.SetAttribute("EndDate", DateToText(endDateTime));
            element.SetAttribute("StartTime", DateToText(StartTime));
            element.SetAttribute("EndTime", DateToText(EndTime));
            element.SetAttribute("DaysMask", ((int)DaysMask).ToString());
            element.SetAttribute("MonthsMask", ((int)MonthsMask).ToString());
            element.SetAttribute("PublicHolidayTreatment", ((int)PublicHolidaysTreatment).ToString());
            element.SetAttribute("Resolution", ((int)Resolution).ToString());
            element.SetAttribute("DateRangeType", DateRangeType.ToString());
            element.SetAttribute("RelativeUnits", RelativeUnits.ToString(CultureInfo.InvariantCulture));
            element.SetAttribute("NegateMasks", NegateMasks.ToString());

            foreach (SeriesBuilder sb in SeriesBuilders)
            {
                XmlElement seriesElement = saveDoc.CreateElement("SeriesBuilder");
                seriesElement.SetAttribute("Type", sb.GetType().ToString());
                sb.Save(ref seriesElement);
                element.AppendChild(seriesElement);
            }

            return element;
        }

        /// <summary>
        /// Reads the settings first and then the series builders, in saved order. A missing
        /// attribute keeps its default; a series builder that does not load is left out. Returns
        /// false if the element cannot be read.
        /// </summary>
        public virtual bool Load(XmlElement savedSettings, Version saveFileVersion)
        {
            void Read(string attribute, Action<string> apply)
            {
                if (savedSettings.HasAttribute(attribute))
                    apply(savedSettings.GetAttribute(attribute));
            }

            try
            {
                Read("Name", v => Name = v);
                Read("ChartTitle", v => ChartTitle = v);
                Read("Author", v => Author = v);
                Read("Description", v => Description = v);
                Read("DateCreated", v => DateCreated = TextToDate(v));
                Read("Resolution", v => Resolution = (Resolution)int.Parse(v));
                Read("DaysMask", v => DaysMask = (Days)int.Parse(v));
                Read("MonthsMask", v => MonthsMask = (Months)int.Parse(v));
                Read("PublicHolidayTreatment", v => PublicHolidaysTreatment = (PublicHoliday)int.Parse(v));
                Read("StartTime", v => StartTime = TextToDate(v));
                Read("EndTime", v => EndTime = TextToDate(v));
                if (saveFileVersion >= Project.SaveFileVersion2_2)
                    Read("NegateMasks", v => NegateMasks = bool.Parse(v));

                // Before 6.3.150 a range was "Rolling" for a number of days (RollingTime).
                if (saveFileVersion < Project.SaveFileVersion6_3_150 && savedSettings.HasAttribute("Rolling"))
                {
                    DateRangeType = bool.Parse(savedSettings.GetAttribute("Rolling")) ? DateRangeType.Days : DateRangeType.Static;
                    Read("RollingTime", v => RelativeUnits = saveFileVersion < Project.SaveFileVersion3_1
                        ? ExtendedTimeSpan.Parse(TimeSpan.Parse(v)).TotalDays
                        : ExtendedTimeSpan.Parse(v).TotalDays);
                }
                else
                {
                    Read("DateRangeType", v => DateRangeType = (DateRangeType)Enum.Parse(typeof(DateRangeType), v));
                    Read("RelativeUnits", v => RelativeUnits = int.Parse(v, CultureInfo.InvariantCulture));
                }
                Read("StartDate", v => StartDate = TextToDate(v));
                Read("EndDate", v => EndDate = TextToDate(v));

                // Every child is a series builder, whatever its element name.
                foreach (XmlElement child in savedSettings.ChildNodes.OfType<XmlElement>())
                {
                    SeriesBuilder sb = LoadSeriesBuilder(child, saveFileVersion);
                    if (sb == null)
                        continue;

                    // Add hands out a stack number; the saved one is kept.
                    int stack = sb.Stack;
                    SeriesBuilders.Add(sb);
                    sb.Stack = stack;
                    ColorManager.UseColor(sb.Color);
                }

                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException || ex is InvalidCastException)
            {
                _logger.Warning(ex, "A saved {Type} could not be read", GetType().Name);
                return false;
            }
        }

        private SeriesBuilder LoadSeriesBuilder(XmlElement element, Version saveFileVersion)
        {
            string typeName = element.GetAttribute("Type");
            // A series element without a Type is of this builder's own kind.
            if (typeName.Length == 0)
                typeName = GetSeriesOptions()[0].GetSeriesBuilder().GetType().ToString();
            // As in ResearchItem: files older than 3.0 name the types under an older namespace.
            if (saveFileVersion < Project.SaveFileVersion3_0)
                typeName = typeName.Replace("NEM_Review_Query.Projects", "NEM_Review_Client.Workbook");

            Type type = Type.GetType(typeName);
            var constructor = type != null && typeof(SeriesBuilder).IsAssignableFrom(type) ? type.GetConstructor(new[] { typeof(GraphBuilder) }) : null;
            if (constructor == null)
                throw new InvalidCastException("Type '" + typeName + "' is not a SeriesBuilder that takes a GraphBuilder.");

            var sb = (SeriesBuilder)constructor.Invoke(new object[] { this });
            if (sb.Load(element, saveFileVersion))
                return sb;

            _logger.Warning("A saved {SeriesType} of a {Type} was left out", type.Name, GetType().Name);
            return null;
        }

        private static string DateToText(DateTime date) => date.ToString("o", CultureInfo.InvariantCulture);

        private static DateTime TextToDate(string text) => DateTime.Parse(text, CultureInfo.CurrentCulture, DateTimeStyles.RoundtripKind);
        #endregion IResearchRequest Members

        /// <summary>
        /// Stops any build in progress and releases the series builders; the colour manager is
        /// shared with clones and is left alone.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            Cancel();
            seriesBuilders.Dispose();
        }
    }
}
