// Stands in for the app's backend: the REST API under /v1/, the framed photos and the web shop at the root,
// one small Kestrel server on 127.0.0.1 that also answers as Google's services under /maps/api/.
using System.Net;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace Api;

public static class ApiServer
{
    /// <summary>Starts a server with a fresh store from seed.json; returns the bound root URL ending in "/".</summary>
    public static string Start(string url = "http://127.0.0.1:0") => Start(url, out _);

    /// <summary>Serves on --urls (default http://127.0.0.1:5080) until stopped.</summary>
    public static void Main(string[] args)
    {
        Console.WriteLine("Api serving at " + Start(args.SkipWhile(a => a != "--urls").Skip(1).FirstOrDefault() ?? "http://127.0.0.1:5080", out var app));
        app.WaitForShutdown();
    }

    static string Start(string url, out WebApplication app)
    {
        app = Build(new[] { "--urls", url, "--hostBuilder:reloadConfigOnChange", "false" });
        app.StartAsync().GetAwaiter().GetResult();
        var bound = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        return bound.TrimEnd('/') + "/";
    }

    static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        var store = new Store(Path.Combine(Path.GetDirectoryName(typeof(ApiServer).Assembly.Location), "seed.json"));
        MapV1(app.MapGroup("/v1"), store);
        app.MapGet("/photos/{name}", (string name) => store.Photo(name) is byte[] png ? Results.File(png, "image/png") : Results.NotFound());
        app.MapGet("/webshop", (HttpContext c) => WebShop(c, store));
        Google.Map(app, store);
        return app;
    }

    /// <summary>The web shop's page, behind HTTP Basic sign-in with an account's e-mail and password.</summary>
    static IResult WebShop(HttpContext c, Store store)
    {
        var header = c.Request.Headers.Authorization.ToString();
        string[] pair = null;
        try { if (header.StartsWith("Basic ")) pair = Encoding.UTF8.GetString(Convert.FromBase64String(header[6..].Trim())).Split(':', 2); }
        catch (FormatException) { }
        if (pair?.Length == 2 && store.SignIn(pair[0], pair[1]) is Account a)
            return Results.Content($"<html><head><title>Web shop: {WebUtility.HtmlEncode(a.Email)}</title></head><body>Signed in.</body></html>", "text/html");
        c.Response.Headers.WWWAuthenticate = "Basic realm=\"Web shop\"";
        return Results.Content("<html><head><title>Sign in required</title></head></html>", "text/html", statusCode: 401);
    }

    static IResult Ok(object result = null) => Results.Json(new { isSuccess = true, message = (string)null, result });
    static IResult No(string message) => Results.Json(new { isSuccess = false, message, result = (object)null });
    static IResult Answer((object result, string error) r) => r.error == null ? Ok(r.result) : No(r.error);

    static async Task<JsonElement> Body(HttpRequest request)
    {
        try { return (await JsonDocument.ParseAsync(request.Body)).RootElement; }
        catch (JsonException) { return default; }
    }

    /// <summary>Reads a property of the request body case-insensitively, as text.</summary>
    static string S(JsonElement body, string name)
    {
        if (body.ValueKind != JsonValueKind.Object) return null;
        foreach (var p in body.EnumerateObject())
            if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                return p.Value.ValueKind switch { JsonValueKind.Null => null, JsonValueKind.String => p.Value.GetString(), _ => p.Value.GetRawText() };
        return null;
    }

    static int? I(JsonElement body, string name) => int.TryParse(S(body, name), out var i) ? i : null;

    static void MapV1(RouteGroupBuilder v1, Store store)
    {
        // Posts with a JSON body; (auth) ones get the token's account.
        void Post(string path, Func<JsonElement, (object, string)> f) =>
            v1.MapPost(path, async (HttpRequest r) => Answer(f(await Body(r))));
        void Auth(string verb, string path, Func<Account, JsonElement, (object, string)> f) =>
            v1.MapMethods(path, new[] { verb }, async (HttpRequest r) =>
            {
                var account = store.ByToken(r.Headers.Authorization.ToString());
                if (account == null) return No("Not authorized");
                return Answer(f(account, verb == "GET" ? default : await Body(r)));
            });

        Post("Account/register", b => store.Register(S(b, "FirstName"), S(b, "Email")));
        Post("Account/activateCard", b => store.Activate(S(b, "CardNumber"), S(b, "ActivationCode")));
        Post("Account/changePassword", b => store.ChangePassword(S(b, "Email"), S(b, "OldPassword"), S(b, "NewPassword")));
        Post("Account/login", b => store.Login(S(b, "Email"), S(b, "Password")));
        Auth("GET", "profile", (a, b) => store.Profile(a));
        Auth("PUT", "profile", (a, b) => store.SaveProfile(a, b.ValueKind == JsonValueKind.Object ? b.Deserialize<User>(JsonSerializerOptions.Web) : null));

        v1.MapGet("Partners/getAllPartnersNearby", (string lattitude, string longtitude) => Answer(store.Nearby(lattitude, longtitude, null)));
        v1.MapGet("Partners/getAllPartnersByCategoryNearby", (string lattitude, string longtitude, string categoryId) =>
            Answer(int.TryParse(categoryId, out var id) ? store.Nearby(lattitude, longtitude, id) : (null, "Unknown category")));
        Post("Product/getTopProducts", b => store.TopProducts(I(b, "topX")));

        Auth("GET", "Cards/initial", (a, b) => store.CurrentCard(a));
        Auth("POST", "Cards/answer", (a, b) => store.AnswerCard(a, I(b, "CardId"), I(b, "Answer")));
        Auth("GET", "Cards/available", (a, b) => store.CardsAvailable(a));
        Auth("POST", "Cards/reset", (a, b) => store.ResetCards(a));

        Auth("GET", "Coins/balance", (a, b) => store.Balance(a));
        Auth("POST", "Coins/share", (a, b) => store.Share(a, S(b, "Network")));
        Auth("POST", "Sticker/scan", (a, b) => store.Sticker(a, S(b, "Code"), S(b, "CardNumber")));
        Auth("POST", "Support/message", (a, b) => store.Support(a, S(b, "Email"), S(b, "Title"), S(b, "Message")));
        Auth("GET", "Support/messages", (a, b) => store.SupportMessages(a));
        Auth("POST", "Photo/upload", (a, b) => store.UploadPhoto(a, S(b, "Photo")));
    }
}
