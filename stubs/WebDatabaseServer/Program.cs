// Stand-in for the market-data SOAP web service (WebDatabaseService, namespace lornelix.Web.Services):
// SOAP 1.1 document/literal ReadData and ReadData_BZip2 over HttpListener on 127.0.0.1, at any path.
// ReadData_BZip2 messages are BZip2-compressed both ways; the answer is the DataTable written the way
// XmlSerializer writes an IXmlSerializable return value (inline schema + diffgram).
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.BZip2;

namespace WebDatabaseServer
{
    internal static class Program
    {
        private const string ServiceNamespace = "lornelix.Web.Services";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly object _consoleLock = new object();
        private static MarketData _data;

        private static async Task Main(string[] args)
        {
            int portIndex = Array.IndexOf(args, "--port");
            int port = portIndex >= 0 && portIndex + 1 < args.Length ? int.Parse(args[portIndex + 1]) : 8731;
            _data = new MarketData(AppContext.BaseDirectory, DateTime.Today);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            Console.WriteLine($"Listening on http://127.0.0.1:{port}/");
            while (true)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                _ = Task.Run(() => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            Stopwatch watch = Stopwatch.StartNew();
            string operation = "?";
            string caller = "";
            string sql = "";
            string outcome;
            bool compress = false;
            DataTable table = null;
            string fault = null;
            try
            {
                byte[] body;
                using (MemoryStream input = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(input);
                    body = input.ToArray();
                }
                compress = body.Length > 2 && body[0] == 'B' && body[1] == 'Z' && body[2] == 'h';
                if (compress)
                {
                    body = Transform(body, false);
                }
                XElement call = XDocument.Load(new MemoryStream(body)).Root
                    .Element(XName.Get("Body", SoapNamespace)).Elements().First();
                operation = call.Name.LocalName;
                compress |= operation == "ReadData_BZip2";
                if (operation != "ReadData" && operation != "ReadData_BZip2")
                {
                    throw new InvalidOperationException($"Unknown operation {operation}.");
                }
                caller = $"{Argument(call, "grID")?.Value}/{Argument(call, "licenceID")?.Value}/{Argument(call, "dataSource")?.Value}";
                sql = Argument(call, "sql")?.Value ?? "";
                string[] names = Argument(call, "parameterNames")?.Elements().Select(e => e.Value).ToArray() ?? new string[0];
                object[] values = Argument(call, "parameterValues")?.Elements().Select(ParameterValue).ToArray() ?? new object[0];
                table = _data.Query(sql, names, values);
                outcome = $"{table.Rows.Count} rows";
            }
            catch (Exception ex)
            {
                fault = ex.Message;
                outcome = "FAULT " + ex.Message;
            }

            byte[] answer = Envelope(operation, table, fault);
            if (compress)
            {
                answer = Transform(answer, true);
            }
            context.Response.StatusCode = fault == null ? 200 : 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();

            string shortSql = sql.Replace('\r', ' ').Replace('\n', ' ');
            lock (_consoleLock)
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {operation}{(compress ? " bz2" : "")} {caller} {outcome} {watch.ElapsedMilliseconds} ms: {(shortSql.Length > 160 ? shortSql.Substring(0, 160) + "…" : shortSql)}");
            }
        }

        private static XElement Argument(XElement call, string name)
        {
            return call.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        private static object ParameterValue(XElement element)
        {
            if ((string)element.Attribute(XName.Get("nil", XsiNamespace)) == "true")
            {
                return DBNull.Value;
            }
            string type = ((string)element.Attribute(XName.Get("type", XsiNamespace)) ?? "xsd:string").Split(':').Last();
            string text = element.Value;
            switch (type)
            {
                case "int":
                case "short":
                case "byte":
                case "long":
                    return XmlConvert.ToInt64(text);
                case "double":
                case "float":
                case "decimal":
                    return XmlConvert.ToDouble(text);
                case "boolean":
                    return XmlConvert.ToBoolean(text);
                case "dateTime":
                    DateTime value = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Unspecified);
                    return value.ToString(value.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
                default:
                    return text;
            }
        }

        private static byte[] Envelope(string operation, DataTable table, string fault)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                    writer.WriteAttributeString("xmlns", "xsi", null, XsiNamespace);
                    writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    writer.WriteStartElement("Body", SoapNamespace);
                    if (fault == null)
                    {
                        writer.WriteStartElement(operation + "Response", ServiceNamespace);
                        writer.WriteStartElement(operation + "Result", ServiceNamespace);
                        ((IXmlSerializable)table).WriteXml(writer);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement("Fault", SoapNamespace);
                        writer.WriteElementString("faultcode", "soap:Server");
                        writer.WriteElementString("faultstring", fault);
                        writer.WriteElementString("detail", "");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                return output.ToArray();
            }
        }

        private static byte[] Transform(byte[] data, bool compress)
        {
            MemoryStream output = new MemoryStream();
            if (compress)
            {
                BZip2.Compress(new MemoryStream(data), output, true, 9);
            }
            else
            {
                BZip2.Decompress(new MemoryStream(data), output, true);
            }
            return output.ToArray();
        }
    }
}
