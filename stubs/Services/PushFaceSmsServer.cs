// Stand-in for three outside HTTP services the mobile app back end (Android.asmx) and the attendance SMS reach,
// served plainly on one port of 127.0.0.1 (Web.config FcmUrl, FaceCompareUrl; the SMS gateway address a company saves):
//   POST /fcm/send            Firebase push, legacy HTTP API: needs "Authorization: key=..." and a JSON body with "to";
//                             keeps each message in <data>/push/<time>-<n>.json and answers {"multicast_id":..,"success":1,...}.
//   POST /facepp/v3/compare   Face++ face compare: form fields api_key, api_secret, image_base64_1, image_base64_2;
//                             confidence = share of equal bytes of the two decoded images (the same photo gives 100).
//   GET  /sms/...             SMS gateway: keeps the query string of each request as one line of <data>/sms/messages.txt.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Web;

namespace Services;

public sealed class PushFaceSmsServer(int port, string data)
{
    private int count;

    public async Task RunAsync(CancellationToken stop)
    {
        Directory.CreateDirectory(Path.Combine(data, "push"));
        Directory.CreateDirectory(Path.Combine(data, "sms"));
        await Program.Listen(port, Serve, stop);
    }

    private async Task Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                // request line and headers
                string head = await ReadHead(stream);
                var lines = head.Split("\r\n");
                var first = lines[0].Split(' ');
                string method = first[0], target = first.Length > 1 ? first[1] : "/";
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var line in lines.Skip(1))
                {
                    int c = line.IndexOf(':');
                    if (c > 0) headers[line[..c].Trim()] = line[(c + 1)..].Trim();
                }
                byte[] body = [];
                if (headers.TryGetValue("Content-Length", out var len) && int.TryParse(len, out int n) && n > 0)
                {
                    body = new byte[n];
                    int read = 0;
                    while (read < n)
                    {
                        int r = await stream.ReadAsync(body.AsMemory(read, n - read));
                        if (r == 0) break;
                        read += r;
                    }
                }
                string path = target.Split('?')[0];
                string query = target.Contains('?') ? target[(target.IndexOf('?') + 1)..] : "";
                var (status, json) = path switch
                {
                    "/fcm/send" when method == "POST" => Push(headers, body),
                    "/facepp/v3/compare" when method == "POST" => Compare(body),
                    _ when path.StartsWith("/sms") => Sms(query, body),
                    _ => (404, "{\"error\":\"not found\"}"),
                };
                byte[] answer = Encoding.UTF8.GetBytes(json);
                string reason = status == 200 ? "OK" : status == 401 ? "Unauthorized" : status == 404 ? "Not Found" : "Bad Request";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(
                    $"HTTP/1.1 {status} {reason}\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: {answer.Length}\r\nConnection: close\r\n\r\n"));
                await stream.WriteAsync(answer);
            }
            catch (Exception e) { Console.WriteLine("http: " + e.Message); }
        }
    }

    private static async Task<string> ReadHead(NetworkStream stream)
    {
        var bytes = new List<byte>();
        var one = new byte[1];
        while (await stream.ReadAsync(one) == 1)
        {
            bytes.Add(one[0]);
            int c = bytes.Count;
            if (c >= 4 && bytes[c - 4] == '\r' && bytes[c - 3] == '\n' && bytes[c - 2] == '\r' && bytes[c - 1] == '\n') break;
        }
        return Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd();
    }

    // FCM legacy HTTP: the server key must be sent; the message goes to the device token in "to".
    private (int, string) Push(Dictionary<string, string> headers, byte[] body)
    {
        if (!headers.TryGetValue("Authorization", out var auth) || !auth.StartsWith("key=") || auth.Length <= 4)
            return (401, "{\"error\":\"missing server key\"}");
        string to;
        try
        {
            using var doc = JsonDocument.Parse(body);
            to = doc.RootElement.TryGetProperty("to", out var t) ? t.GetString() : null;
        }
        catch (JsonException) { return (400, "{\"error\":\"body is not JSON\"}"); }
        if (string.IsNullOrWhiteSpace(to) || to.Trim('/').Length == 0)
            return (200, "{\"multicast_id\":0,\"success\":0,\"failure\":1,\"canonical_ids\":0,\"results\":[{\"error\":\"MissingRegistration\"}]}");
        long id = Save("push", ".json", body);
        return (200, "{\"multicast_id\":" + id + ",\"success\":1,\"failure\":0,\"canonical_ids\":0,\"results\":[{\"message_id\":\"0:" + id + "\"}]}");
    }

    // Face++ compare: both images must be given as base64; the confidence says how much of the two images is the same.
    private static (int, string) Compare(byte[] body)
    {
        var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
        if (string.IsNullOrEmpty(form["api_key"]) || string.IsNullOrEmpty(form["api_secret"]))
            return (401, "{\"error_message\":\"AUTHENTICATION_ERROR\"}");
        byte[] a, b;
        try
        {
            a = Convert.FromBase64String(form["image_base64_1"] ?? "");
            b = Convert.FromBase64String(form["image_base64_2"] ?? "");
        }
        catch (FormatException) { return (400, "{\"error_message\":\"INVALID_IMAGE_BASE64\"}"); }
        if (a.Length == 0 || b.Length == 0) return (400, "{\"error_message\":\"MISSING_ARGUMENTS: image_base64\"}");
        int same = 0, longer = Math.Max(a.Length, b.Length);
        for (int i = 0; i < Math.Min(a.Length, b.Length); i++) if (a[i] == b[i]) same++;
        double confidence = Math.Round(100.0 * same / longer, 3);
        return (200, "{\"request_id\":\"" + Guid.NewGuid().ToString("N") + "\",\"confidence\":" +
                     confidence.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"time_used\":1}");
    }

    // SMS gateway: the gateway address the company saves carries the number and text in its query string.
    private (int, string) Sms(string query, byte[] body)
    {
        string text = query.Length > 0 ? query : Encoding.UTF8.GetString(body);
        lock (this) File.AppendAllText(Path.Combine(data, "sms", "messages.txt"), WebUtility.UrlDecode(text) + "\n");
        return (200, "{\"status\":\"sent\"}");
    }

    private long Save(string folder, string ext, byte[] body)
    {
        long id = Interlocked.Increment(ref count);
        File.WriteAllBytes(Path.Combine(data, folder, DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + id + ext), body);
        return id;
    }
}
