// Stand-in host for the business server: serves the stand-in ZENLEREXManageWebService over SOAP
// (document/literal/wrapped, namespace http://tempuri.org/) at
// <address>/ZENLEREX_ERP1.1SERVER/ZENLEREXManageWebService.asmx, one service object per session
// cookie. Usage: mono SoapHost.exe http://localhost:8085
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ZENLEREX.BR.SimulatorManageWebService;

namespace SoapHost
{
	public class Program
	{
		const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		const string ServiceNamespace = "http://tempuri.org/";

		static void Main(string[] args)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(args[0].TrimEnd('/') + "/ZENLEREX_ERP1.1SERVER/");
			listener.Start();
			Console.WriteLine("listening on " + args[0] + ", data in " + ZENLEREXManageWebService.DataFolder);
			Dictionary<string, ZENLEREXManageWebService> sessions = new Dictionary<string, ZENLEREXManageWebService>();
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					if (!context.Request.Url.AbsolutePath.EndsWith("/ZENLEREXManageWebService.asmx"))
					{
						context.Response.StatusCode = 404;
						continue;
					}
					Cookie cookie = context.Request.Cookies["SessionId"];
					if (cookie == null || !sessions.ContainsKey(cookie.Value))
					{
						cookie = new Cookie("SessionId", Guid.NewGuid().ToString("N"), "/");
						sessions[cookie.Value] = new ZENLEREXManageWebService();
						context.Response.SetCookie(cookie);
					}
					byte[] answer = Call(sessions[cookie.Value], context.Request);
					context.Response.ContentType = "text/xml; charset=utf-8";
					context.Response.OutputStream.Write(answer, 0, answer.Length);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
					// Here an exception ends with status 500 and an empty body. An ASP.NET web
					// service answers such a failure with a soap:Fault envelope.
					context.Response.StatusCode = 500;
				}
				finally
				{
					context.Response.Close();
				}
			}
		}

		// 调用请求中的方法，返回SOAP应答
		static byte[] Call(ZENLEREXManageWebService service, HttpListenerRequest request)
		{
			XmlDocument document = new XmlDocument();
			document.Load(request.InputStream);
			XmlElement body = (XmlElement)document.GetElementsByTagName("Body", SoapNamespace)[0];
			XmlElement call = null;
			foreach (XmlNode node in body.ChildNodes)
				if (call == null && node is XmlElement)
					call = (XmlElement)node;
			MethodInfo method = typeof(ZENLEREXManageWebService).GetMethod(call.LocalName);
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				XmlElement element = call[parameters[i].Name, ServiceNamespace];
				if (parameters[i].IsOut || element == null)
					continue;
				if (parameters[i].ParameterType == typeof(DataSet))
				{
					DataSet ds = new DataSet();
					((IXmlSerializable)ds).ReadXml(new XmlNodeReader(element));
					values[i] = ds;
				}
				else
				{
					values[i] = element.InnerText;
				}
			}
			object result = method.Invoke(service, values);

			MemoryStream stream = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			XmlWriter writer = XmlWriter.Create(stream, settings);
			writer.WriteStartElement("soap", "Envelope", SoapNamespace);
			writer.WriteStartElement("Body", SoapNamespace);
			writer.WriteStartElement(method.Name + "Response", ServiceNamespace);
			if (result != null)
				writer.WriteElementString(method.Name + "Result", ServiceNamespace, result is bool ? XmlConvert.ToString((bool)result) : result.ToString());
			for (int i = 0; i < parameters.Length; i++)
			{
				if (!parameters[i].IsOut || values[i] == null)
					continue;
				writer.WriteStartElement(parameters[i].Name, ServiceNamespace);
				((IXmlSerializable)values[i]).WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndDocument();
			writer.Close();
			return stream.ToArray();
		}
	}
}
