// Working replacement for the app's web service: hosts POST /PilotService.svc/<Method> and S3 path-style PUT /<bucket>/<key> on one local address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PilotService
{
	public sealed class Server : IDisposable
	{
		public const string DefaultUrl = "http://127.0.0.1:5080";
		const string ServicePath = "/PilotService.svc/";

		readonly WebApplication app;
		readonly Service service;

		Server(string url, string dataPath)
		{
			service = new Service(Store.Load(dataPath));
			var builder = WebApplication.CreateSlimBuilder();
			builder.Logging.ClearProviders();
			builder.WebHost.UseUrls(url);
			app = builder.Build();
			app.Run(Handle);
		}

		// Starts the service on url (e.g. http://127.0.0.1:5080) with the seed data at dataPath; Dispose stops it.
		public static Server Start(string url, string dataPath)
		{
			var server = new Server(url, dataPath);
			server.app.StartAsync().GetAwaiter().GetResult();
			return server;
		}

		// What the service sent by mail, fax or log (also printed as OUTBOX lines), oldest first.
		public IReadOnlyList<string> Outbox
		{
			get { lock (service) return service.Outbox.ToArray(); }
		}

		public void WaitForShutdown() => app.WaitForShutdown();

		public void Dispose()
		{
			app.StopAsync().GetAwaiter().GetResult();
			((IDisposable)app).Dispose();
		}

		async Task Handle(HttpContext ctx)
		{
			var request = ctx.Request;
			string path = request.Path.Value ?? "";
			int keyStart = path.IndexOf('/', 1);	// PUT /<bucket>/<key>
			try {
				if (request.Method == "POST" && path.StartsWith(ServicePath))
					await Call(ctx, path.Substring(ServicePath.Length));
				else if (request.Method == "PUT" && keyStart > 1)
					await PutObject(ctx, path.Substring(1, keyStart - 1), path.Substring(keyStart + 1));
				else
					ctx.Response.StatusCode = 404;
			} catch (Exception e) {
				Console.Error.WriteLine($"ERROR {request.Method} {path}: {e}");
				ctx.Response.StatusCode = 500;
			}
		}

		async Task Call(HttpContext ctx, string method)
		{
			string text = await new StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync();
			var body = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
			object result;
			lock (service) {
				User user = null;
				if (!Service.Open.Contains(method)) {
					user = service.UserFor(ctx.Request.Headers.Authorization.ToString());
					if (user == null) {
						Console.WriteLine($"403 {method}: missing or expired token");
						ctx.Response.StatusCode = 403;
						return;
					}
				}
				result = service.Invoke(method, body, user, ctx.Response);
			}
			if (result == null) {
				ctx.Response.StatusCode = 404;
				return;
			}
			ctx.Response.ContentType = "application/json; charset=utf-8";
			await ctx.Response.WriteAsync(JsonConvert.SerializeObject(new { d = result }, new PlainDecimals()));
		}

		/// <summary>
		/// Unlike S3, this checks no request signature, credentials or payload hash: the
		/// Authorization header and any chunk signatures are ignored, and only the decoded length
		/// is compared.
		/// </summary>
		async Task PutObject(HttpContext ctx, string bucket, string key)
		{
			var buffer = new MemoryStream();
			await ctx.Request.Body.CopyToAsync(buffer);
			byte[] body = buffer.ToArray();
			var headers = ctx.Request.Headers;
			if (headers.ContentEncoding.ToString().Contains("aws-chunked") || headers["x-amz-content-sha256"].ToString().StartsWith("STREAMING-"))
				body = AwsChunked.Decode(body);
			string decodedLength = headers["x-amz-decoded-content-length"];
			if (decodedLength != null && decodedLength != body.Length.ToString()) {
				await S3Error(ctx, 400, "IncompleteBody", $"Expected {decodedLength} bytes, got {body.Length}");
				return;
			}
			bool stored;
			lock (service)
				stored = service.PutObject(bucket, key, body);
			if (!stored) {
				await S3Error(ctx, 404, "NoSuchBucket", "The specified bucket does not exist");
				return;
			}
			ctx.Response.Headers.ETag = "\"" + Convert.ToHexStringLower(MD5.HashData(body)) + "\"";
		}

		static Task S3Error(HttpContext ctx, int status, string code, string message)
		{
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "application/xml";
			return ctx.Response.WriteAsync($"<?xml version=\"1.0\" encoding=\"UTF-8\"?><Error><Code>{code}</Code><Message>{message}</Message></Error>");
		}
	}

	// Money as data.json holds it (2500, 2500.50), not in Newtonsoft's 2500.0 form.
	class PlainDecimals : JsonConverter<decimal>
	{
		public override bool CanRead => false;

		public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer) => throw new NotSupportedException();

		public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer) => writer.WriteRawValue(value.ToString(CultureInfo.InvariantCulture));
	}
}
