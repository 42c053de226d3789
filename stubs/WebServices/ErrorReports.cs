// Stand-in for the maker's error-report web service: answers SOAP 1.1 logError and logError2 on
// 127.0.0.1:8552 (the endpoint of src/ServiceReferences.ClientConfig), appends each report to a
// file and answers 1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WebServices
{
    public class ErrorReports
    {
        public string ReportsFile;
        HttpListener listener;

        public static void Main(string[] args)
        {
            var service = new ErrorReports { ReportsFile = args.Length > 0 ? args[0] : "error-reports.log" };
            service.Start();
            Console.WriteLine("error-report web service stand-in on http://127.0.0.1:8552/, reports in " + service.ReportsFile);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8552/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Close(); }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                try { Answer(context); } catch (Exception e) { Console.Error.WriteLine(e); context.Response.Abort(); }
            }
        }

        void Answer(HttpListenerContext context)
        {
            XElement call;
            using (var reader = new StreamReader(context.Request.InputStream)) call = XDocument.Parse(reader.ReadToEnd()).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            string operation = call.Name.LocalName;
            if (operation != "logError" && operation != "logError2")
            {
                context.Response.StatusCode = 500;
                context.Response.Close();
                return;
            }
            var fields = call.Elements().Select(e => e.Name.LocalName + "=" + e.Value);
            lock (this) File.AppendAllText(ReportsFile, DateTime.UtcNow.ToString("s") + " " + operation + "\n" + string.Join("\n", fields) + "\n---\n");
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", ns = call.Name.Namespace;
            var response = new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(ns + (operation + "Response"), new XElement(ns + (operation + "Result"), 1))));
            byte[] body = Encoding.UTF8.GetBytes(response.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
