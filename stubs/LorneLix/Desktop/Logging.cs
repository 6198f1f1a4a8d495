// Stand-in for the maker's LorneLix.Desktop library (not available here): desktop logging on
// Serilog and Serilog.Sinks.File, written from its callers NEMReviewClient Program.cs, FeedbackManager.cs and
// NEM_Review.cs. `Logging` is a type (called as LorneLix.Desktop.Logging.X), so there is no
// namespace LorneLix.Desktop.Logging.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Serilog;

namespace LorneLix.Desktop
{
    public static class Logging
    {
        private const string LogExtension = ".log";
        private static string _productName;

        /// <summary>
        /// Sets Serilog's Log.Logger to write daily rolling files (31 kept) in GetLogsDirectory(),
        /// named "<product>-yyyyMMdd.log". With compressLogFiles, the log files of earlier runs are
        /// gzipped first. Unhandled exceptions are logged as Fatal. Disposing the result flushes
        /// and closes the files (Log.CloseAndFlush).
        /// </summary>
        public static IDisposable SetupLogging(string productName, string productVersion, bool compressLogFiles)
        {
            _productName = string.IsNullOrWhiteSpace(productName) ? null : productName;
            var directory = GetLogsDirectory();

            if (compressLogFiles)
            {
                CompressOldLogs(directory);
            }

            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .Enrich.WithProperty("Product", ProductName)
                .Enrich.WithProperty("Version", productVersion)
                .WriteTo.File(Path.Combine(directory, FilePrefix + "-" + LogExtension),
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 31,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] ({SourceContext}) {Message:lj}{NewLine}{Exception}")
                .CreateLogger();

            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            Log.Information("Logging started for {Product} {Version}", ProductName, productVersion);

            return new LoggingScope();
        }

        /// <summary>
        /// The log file written most recently in GetLogsDirectory(); null when there is none.
        /// </summary>
        public static string CurrentLogFile
        {
            get
            {
                var directory = GetLogsDirectory();
                return new DirectoryInfo(directory)
                    .GetFiles(FilePrefix + "-*" + LogExtension)
                    .OrderByDescending(f => f.LastWriteTimeUtc)
                    .Select(f => f.FullName)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// The user's log folder of the product, LocalApplicationData\<product>\Logs; created when
        /// missing.
        /// </summary>
        public static string GetLogsDirectory()
        {
            var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SafeName(ProductName), "Logs");
            Directory.CreateDirectory(directory);
            return directory;
        }

        private static string ProductName
        {
            get
            {
                if (_productName != null)
                {
                    return _productName;
                }

                var entry = Assembly.GetEntryAssembly();
                var product = entry?.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
                if (string.IsNullOrWhiteSpace(product))
                {
                    product = entry?.GetName().Name;
                }

                return string.IsNullOrWhiteSpace(product) ? "LorneLix" : product;
            }
        }

        private static string FilePrefix => SafeName(ProductName);

        private static string SafeName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        private static void CompressOldLogs(string directory)
        {
            foreach (var file in Directory.GetFiles(directory, "*" + LogExtension))
            {
                var target = file + ".gz";
                for (var n = 1; File.Exists(target); n++)
                {
                    target = file + "." + n + ".gz";
                }

                try
                {
                    using (var input = File.OpenRead(file))
                    using (var output = File.Create(target))
                    using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    {
                        input.CopyTo(gzip);
                    }

                    File.Delete(file);
                }
                catch (IOException)
                {
                    // In use by another running copy: left as it is.
                    TryDelete(target);
                }
                catch (UnauthorizedAccessException)
                {
                    TryDelete(target);
                }
            }
        }

        private static void TryDelete(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception)
            {
                // Nothing more to do.
            }
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.Fatal(e.ExceptionObject as Exception, "Unhandled exception");
            if (e.IsTerminating)
            {
                Log.CloseAndFlush();
            }
        }

        private sealed class LoggingScope : IDisposable
        {
            private bool _disposed;

            public void Dispose()
            {
                if (_disposed)
                {
                    return;
                }

                _disposed = true;
                AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
                Log.CloseAndFlush();
            }
        }
    }
}
