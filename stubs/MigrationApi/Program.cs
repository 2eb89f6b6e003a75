// Stand-in for the migration web API, on 127.0.0.1 at the port given as the first argument.
// POST /content/migration/ takes {"SerialNo": ..., "PWD": ...}, records the serial number as a
// line on the output and in migrations.txt in the working folder, and answers 200; a body
// without a SerialNo gets 400, anything else 404.
using System.Net;
using System.Text.Json;

var port = int.Parse(args[0]);
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Listening on http://127.0.0.1:{port}/");

while (true)
{
    var context = await listener.GetContextAsync();
    var request = context.Request;
    context.Response.StatusCode = 404;
    if (request.HttpMethod == "POST" && request.Url!.AbsolutePath == "/content/migration/")
    {
        var serialNo = SerialNo(await new StreamReader(request.InputStream).ReadToEndAsync());
        context.Response.StatusCode = string.IsNullOrEmpty(serialNo) ? 400 : 200;
        if (!string.IsNullOrEmpty(serialNo))
        {
            Console.WriteLine("Migrated " + serialNo);
            await File.AppendAllTextAsync("migrations.txt", serialNo + Environment.NewLine);
        }
    }
    context.Response.Close();
}

static string? SerialNo(string body)
{
    try
    {
        using var json = JsonDocument.Parse(body);
        return json.RootElement.TryGetProperty("SerialNo", out var serialNo) ? serialNo.GetString() : null;
    }
    catch (JsonException)
    {
        return null;
    }
}
