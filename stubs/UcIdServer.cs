// Stand-in for the game's server (a game's server is not rebuilt): it answers the UC id request on
// 127.0.0.1 at a port a run chooses. A POST with form fields sid and sandbox gets
// {"code":0,"result":{"ucid":…,"nickName":…}}, both made from the sid; an empty sid gets code 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public sealed class UcIdServer
{
    private readonly HttpListener listener = new HttpListener();

    public UcIdServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public void Start()
    {
        listener.Start();
        Task.Run(Serve);
    }

    public void Stop() => listener.Close();

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { return; }
            Answer(context);
        }
    }

    private static void Answer(HttpListenerContext context)
    {
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = pair.Split('=', 2);
            form[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
        }
        string sid = form.GetValueOrDefault("sid", "");
        string sandbox = form.GetValueOrDefault("sandbox", "0");
        object answer = sid.Length == 0
            ? new { code = 1, result = (object)null }
            : new { code = 0, result = (object)new { ucid = "uc" + sid, nickName = (sandbox == "1" ? "sandbox-" : "") + sid } };
        byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
