// Stand-in for the online payment gateway (a billing service) that MakePayment.aspx hands the renewal amount to
// (Web.config PaymentGatewayUrl). Served plainly on its own port of 127.0.0.1; orders are kept in memory and
// logged to <data>/payment/orders.txt.
//   GET|POST /pay     txnid, amount, productinfo, email, surl, furl: keeps the order (unpaid) and answers the hosted
//                     payment page, a form that posts TXNID, status and amount back to the shop: status "failure"
//                     to furl while the order is unpaid, "success" to surl once it is paid.
//   GET  /status      txnid: {"txnid":..,"amount":..,"status":"unpaid"|"paid"|"unknown"}; the shop asks this before it believes a return.
//   POST /paid        txnid: marks that one known order paid. Nothing else ever pays an order: this is the test's own call
//                     (no card is ever taken), so every order a user makes stays unpaid.
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using System.Web;

namespace Services;

public sealed class PaymentGateway(int port, string data)
{
    private sealed record Order(string Txnid, string Amount, string Product, string Email, string Surl, string Furl)
    {
        public bool Paid { get; set; }
    }

    private readonly ConcurrentDictionary<string, Order> orders = new();

    public async Task RunAsync(CancellationToken stop)
    {
        Directory.CreateDirectory(Path.Combine(data, "payment"));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        using (stop.Register(listener.Stop))
        {
            while (!stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) when (stop.IsCancellationRequested) { break; }
                _ = Task.Run(() => Serve(context));
            }
        }
    }

    private void Serve(HttpListenerContext context)
    {
        try
        {
            var request = context.Request;
            var fields = HttpUtility.ParseQueryString(request.Url.Query);
            if (request.HasEntityBody)
            {
                using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                fields.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
            }
            string txnid = fields["txnid"] ?? "";
            var (status, type, body) = request.Url.AbsolutePath.TrimEnd('/') switch
            {
                "/pay" => Pay(fields),
                "/status" => Status(txnid),
                "/paid" when request.HttpMethod == "POST" => MarkPaid(txnid),
                _ => (404, "application/json", "{\"error\":\"not found\"}"),
            };
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }
        catch (Exception e) { Console.WriteLine("payment: " + e.Message); }
    }

    private (int, string, string) Pay(System.Collections.Specialized.NameValueCollection f)
    {
        string txnid = f["txnid"] ?? "";
        if (txnid.Length == 0 || string.IsNullOrEmpty(f["amount"]) || string.IsNullOrEmpty(f["surl"]))
            return (400, "text/html", "<html><body><p>Missing txnid, amount or surl.</p></body></html>");
        var order = orders.GetOrAdd(txnid, _ =>
        {
            var o = new Order(txnid, f["amount"], f["productinfo"] ?? "", f["email"] ?? "", f["surl"], f["furl"] ?? f["surl"]);
            Log("order " + txnid + " amount " + o.Amount + " " + o.Product + " " + o.Email);
            return o;
        });
        string answer = order.Paid ? "success" : "failure";
        string back = order.Paid ? order.Surl : order.Furl;
        string e(string s) => WebUtility.HtmlEncode(s);
        return (200, "text/html",
            "<!DOCTYPE html><html><head><title>Payment gateway</title></head><body onload=\"document.forms[0].submit()\">" +
            "<h2>Payment gateway (local stand-in)</h2>" +
            "<p>Order " + e(order.Txnid) + ", amount " + e(order.Amount) + ": " + (order.Paid ? "paid" : "unpaid") + ".</p>" +
            "<form method=\"post\" action=\"" + e(back) + "\">" +
            "<input type=\"hidden\" name=\"TXNID\" value=\"" + e(order.Txnid) + "\" />" +
            "<input type=\"hidden\" name=\"status\" value=\"" + answer + "\" />" +
            "<input type=\"hidden\" name=\"amount\" value=\"" + e(order.Amount) + "\" />" +
            "<input type=\"submit\" value=\"Back to the shop\" /></form></body></html>");
    }

    private (int, string, string) Status(string txnid)
    {
        string state = orders.TryGetValue(txnid, out var o) ? (o.Paid ? "paid" : "unpaid") : "unknown";
        return (200, "application/json", "{\"txnid\":\"" + HttpUtility.JavaScriptStringEncode(txnid) + "\",\"amount\":\"" +
            HttpUtility.JavaScriptStringEncode(o?.Amount ?? "") + "\",\"status\":\"" + state + "\"}");
    }

    private (int, string, string) MarkPaid(string txnid)
    {
        if (!orders.TryGetValue(txnid, out var o)) return (404, "application/json", "{\"error\":\"no such order\"}");
        o.Paid = true;
        Log("paid " + txnid);
        return (200, "application/json", "{\"txnid\":\"" + HttpUtility.JavaScriptStringEncode(txnid) + "\",\"status\":\"paid\"}");
    }

    private void Log(string line)
    {
        lock (this) File.AppendAllText(Path.Combine(data, "payment", "orders.txt"), DateTime.Now.ToString("s") + " " + line + "\n");
    }
}
