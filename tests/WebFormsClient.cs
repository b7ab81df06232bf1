using System.Net;
using System.Text.RegularExpressions;

namespace Tests;

/// <summary>A small browser for WebForms pages: keeps cookies and the hidden fields of the last page,
/// and posts a button or an __EVENTTARGET back with the fields the test sets.</summary>
public sealed class WebFormsClient
{
    private readonly HttpClient http;
    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }
    public HttpStatusCode Status { get; private set; }
    private Dictionary<string, string> fields = new();

    public WebFormsClient(string baseUrl, bool followRedirects = true)
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = followRedirects }) { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromMinutes(5) };
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) WebFormsClient"); // browsers always send one; the site's browser capabilities come from it
    }

    public string Get(string url) => Keep(http.GetAsync(url).Result);

    /// <summary>Posts the page back: the current form's fields, the given ones, and the button that was clicked.</summary>
    public string Post(string button = null, Dictionary<string, string> values = null, string eventTarget = null, string eventArgument = "")
    {
        var form = new Dictionary<string, string>(fields);
        foreach (var kv in values ?? new()) form[kv.Key] = kv.Value;
        if (eventTarget != null) { form["__EVENTTARGET"] = eventTarget; form["__EVENTARGUMENT"] = eventArgument; }
        if (button != null) form[button] = Value(button) ?? button;
        return Keep(http.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
    }

    /// <summary>Posts the page back with a button and gives the raw answer (a download), keeping the page as it was.</summary>
    public HttpResponseMessage PostRaw(string button, Dictionary<string, string> values = null)
    {
        var form = new Dictionary<string, string>(fields);
        foreach (var kv in values ?? new()) form[kv.Key] = kv.Value;
        form[button] = Value(button) ?? button;
        var response = http.PostAsync(Url, new FormUrlEncodedContent(form)).Result;
        response.Content.LoadIntoBufferAsync().Wait();
        return response;
    }

    /// <summary>Leaves a ticked box (or any field) of the current page out of the next post.</summary>
    public void Uncheck(string name) => fields.Remove(name);

    /// <summary>Posts the page back as multipart/form-data with a file in the given file field.</summary>
    public string PostFile(string button, string fileField, string fileName, string content, Dictionary<string, string> values = null)
    {
        var form = new MultipartFormDataContent();
        var all = new Dictionary<string, string>(fields);
        foreach (var kv in values ?? new()) all[kv.Key] = kv.Value;
        foreach (var kv in all) form.Add(new StringContent(kv.Value), kv.Key);
        form.Add(new StringContent(Value(button) ?? button), button);
        var file = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(content));
        file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain");
        form.Add(file, fileField, fileName);
        return Keep(http.PostAsync(Url, form).Result);
    }

    /// <summary>Posts plain form values to a URL (a web service's HttpPost protocol).</summary>
    public string PostForm(string url, Dictionary<string, string> values) => Keep(http.PostAsync(url, new FormUrlEncodedContent(values)).Result);

    private string Keep(HttpResponseMessage response)
    {
        Status = response.StatusCode;
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        fields = new();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(input.Value, "type")?.ToLowerInvariant() ?? "text";
            string name = Attr(input.Value, "name");
            if (name == null || type is "submit" or "button" or "image" or "file") continue;
            if (type is "checkbox" or "radio" && !Regex.IsMatch(input.Value, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
            fields[name] = WebUtility.HtmlDecode(Attr(input.Value, "value") ?? (type is "checkbox" or "radio" ? "on" : ""));
        }
        foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option([^>]*)>", RegexOptions.IgnoreCase);
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(Attr(chosen.Value, "value") ?? "");
        }
        foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            fields[WebUtility.HtmlDecode(area.Groups[1].Value)] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\n', '\r'));
        return Html;
    }

    /// <summary>The value of a named field of the current page.</summary>
    public string Value(string name) => fields.TryGetValue(name, out var v) ? v : null;

    /// <summary>The full name of the field whose name ends with the control's id (master pages prefix ids).</summary>
    public string Name(string id) => Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + "|" + Regex.Escape(id) + ")\"").Groups[1].Value;

    private static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success && m.Groups[2].Length > 0 ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }
}
