// Stand-in for the live API service: serves the routes that VellaRia.exe and roomState.exe call.
// Start: dotnet run --project stubs/LiveApi -- --urls http://127.0.0.1:5080
// and point the programs at it with LIVE_API_URL=http://127.0.0.1:5080/api
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace LiveApi;

public class Program
{
    public static void Main(string[] args) => Build(args, new LiveService(AppContext.BaseDirectory)).Run();

    public static WebApplication Build(string[] args, LiveService service)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        Route(app, "client/login", (f, r) => service.Login(f, BaseUrl(r)));
        Route(app, "client/logout", (f, r) => service.Logout(f));
        Route(app, "photos/uploadImage", (f, r) => service.UploadImage(f, BaseUrl(r)));
        Route(app, "livevideo/liveRoomCreateLiveRoom", (f, r) => service.CreateLiveRoom(f, r.Host.Host));
        Route(app, "livevideo/liveRoomStopLiveRoom", (f, r) => service.StopLiveRoom(f));
        Route(app, "livevideo/liveRoomGetRoomCondition", (f, r) => service.GetRoomCondition(f));
        app.MapGet("/images/{name}", (string name) =>
            service.Images.TryGetValue(name, out var bytes) ? Results.Bytes(bytes, "image/jpeg") : Results.NotFound());
        return app;
    }

    static string BaseUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}";

    // Answers are JSON sent as text/plain, as the programs read them; errors are HTTP 200 too.
    static void Route(WebApplication app, string path, Func<Fields, HttpRequest, object> handle) =>
        app.MapPost("/api/" + path, async (HttpRequest request) =>
            Results.Text(JsonSerializer.Serialize(handle(await ReadFields(request), request)), "text/plain", Encoding.UTF8));

    // RestSharp 106 posts a form, or with a file a multipart body under the caller's own media type
    // ("image/png; boundary=..."), so a boundary decides how the body is read.
    static async Task<Fields> ReadFields(HttpRequest request)
    {
        var fields = new Fields();
        var boundary = request.ContentType == null ? null
            : HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(request.ContentType).Boundary).Value;
        if (string.IsNullOrEmpty(boundary))
        {
            foreach (var pair in await request.ReadFormAsync())
                fields.Values[pair.Key] = pair.Value.ToString();
            return fields;
        }
        var reader = new MultipartReader(boundary, request.Body);
        for (var section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync())
        {
            var disposition = ContentDispositionHeaderValue.Parse(section.ContentDisposition);
            var name = HeaderUtilities.RemoveQuotes(disposition.Name).Value!;
            using var body = new MemoryStream();
            await section.Body.CopyToAsync(body);
            if (disposition.FileName.HasValue || disposition.FileNameStar.HasValue)
                fields.Files[name] = body.ToArray();
            else
                fields.Values[name] = Encoding.UTF8.GetString(body.ToArray());
        }
        return fields;
    }
}
