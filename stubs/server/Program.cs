// Stand-in for the app's backend server, which can't be had: a small working replacement on
// ASP.NET Core's minimal API. Content (home, news, products, workouts, treatments, quiz) comes from
// data.json; users, sessions, carts, orders and answers live in memory. Links it hands out are
// absolute URLs to itself; a GET under /uploads/ answers an uploaded check-in photo, or else a
// blank PNG.
using System.IO.Compression;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class ServerApp
{
    static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>Builds the server on the given address; port 0 takes a free one.</summary>
    public static WebApplication Create(string url)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.UseUrls(url);
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        var store = new Store(data);
        builder.Services.AddSingleton(store);
        var app = builder.Build();

        app.MapGet("/api/home", (HttpRequest r) => Answer(r, data["home"]));
        app.MapGet("/api/news", (HttpRequest r) => Answer(r, data["news"]));
        app.MapGet("/api/products", (HttpRequest r) => Answer(r, data["products"]));
        app.MapGet("/uploads/{**path}", (string path) =>
            store.Files.TryGetValue("/uploads/" + path, out var photo) ? Results.Bytes(photo, "image/jpeg") : Results.Bytes(BlankPng, "image/png"));

        app.MapPost("/api/login", (HttpRequest r) =>
        {
            string email = r.Form["email"], password = r.Form["password"];
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password)) return Error("Please fill in email and password", 400);
            var user = store.UserByEmail(email);
            if (user == null || (string)user["password"] != password) return Error("incorrect username or password", 401);
            return Answer(r, store.NewSession(user));
        });
        app.MapPost("/api/token", (HttpRequest r) =>
        {
            var user = store.TakeRefresh(r.Form["refresh_token"]);
            return user == null ? Error("Please login", 401) : Answer(r, store.NewSession(user));
        });
        app.MapPost("/api/forgot", (HttpRequest r) =>
            store.UserByEmail(r.Form["email"]) == null ? Error("User not exist", 404) : Answer(r, new JsonObject { ["message"] = "sent" }));
        app.MapPost("/api/device-token/remove", (HttpRequest r) => WithUser(r, store, user =>
        {
            var tokens = user["deviceTokens"].AsArray();
            foreach (var t in tokens.Where(t => (string)t == r.Form["token"]).ToList()) tokens.Remove(t);
            return Answer(r, new JsonObject { ["message"] = "removed" });
        }));
        app.MapPost("/api/user/language", (HttpRequest r) => WithUser(r, store, user =>
        {
            user["language"] = (string)r.Form["language"];
            return Answer(r, new JsonObject { ["language"] = (string)r.Form["language"] });
        }));
        app.MapPost("/api/users", (HttpRequest r) =>
        {
            var f = r.Form;
            if (string.IsNullOrEmpty(f["email"]) || string.IsNullOrEmpty(f["password"])) return Error("Please fill in email and password", 400);
            if (store.UserByEmail(f["email"]) != null) return Error("Email already registered", 409);
            var user = new JsonObject { ["_id"] = Store.NewId(), ["password"] = (string)f["password"], ["body_type"] = "-", ["pounds_available"] = 0,
                ["avatar"] = "/uploads/avatar/new.png", ["language"] = "en", ["deviceTokens"] = new JsonArray(), ["workoutAccess"] = false };
            foreach (var key in Store.ProfileFields) user[key] = (string)f[key];
            user["nickname"] = (string)f["first_name"];
            user["coupon"] = ((string)f["first_name"] ?? "").ToUpperInvariant() + "100";
            store.Users.Add(user);
            return Answer(r, new JsonObject { ["message"] = "success" });
        });
        app.MapPost("/api/user/profile", (HttpRequest r) => WithUser(r, store, user =>
        {
            var f = r.Form;
            if ((string)user["password"] != f["old_password"]) return Error("incorrect username or password", 401);
            foreach (var key in Store.ProfileFields.Where(k => k != "email" && !string.IsNullOrEmpty(f[k]))) user[key] = (string)f[key];
            if (!string.IsNullOrEmpty(f["new_password"])) user["password"] = (string)f["new_password"];
            return Answer(r, new JsonObject { ["message"] = "success" });
        }));
        app.MapGet("/api/user/profile", (HttpRequest r) => WithUser(r, store, user =>
        {
            var profile = (JsonObject)user.DeepClone();
            foreach (var hidden in new[] { "password", "deviceTokens", "redeemed", "workoutAccess", "cart", "orders", "workoutHistory", "treatments", "completed", "answers" }) profile.Remove(hidden);
            return Answer(r, profile);
        }));
        app.MapGet("/api/cart", (HttpRequest r) => WithUser(r, store, user => Answer(r, store.Cart(user))));
        app.MapPost("/api/cart", (HttpRequest r) => WithUser(r, store, user =>
        {
            var product = data["products"].AsArray().FirstOrDefault(p => (string)p["_id"] == r.Form["product_id"]);
            int.TryParse(r.Form["quantity"], out int quantity);
            if (product == null) return Error("Product not found", 404);
            if (quantity < 1) return Error("Please choose a quantity", 400);
            var bodyType = product["body_type_array"].AsArray().FirstOrDefault(b => (string)b["_id"] == r.Form["body_type_id"]);
            var lines = store.Lines(user);
            var line = lines.OfType<JsonObject>().FirstOrDefault(l => (string)l["product_id"] == (string)product["_id"] && (string)l["body_type"] == ((string)bodyType?["name"] ?? "-"));
            if (line != null) line["quantity"] = (int)Store.Num(line["quantity"]) + quantity;
            else lines.Add(new JsonObject { ["_id"] = Store.NewId(), ["product_id"] = (string)product["_id"], ["name"] = (string)product["name"],
                ["brand"] = (string)product["brand"], ["price"] = Store.Num(product["price"]), ["quantity"] = quantity,
                ["body_type"] = (string)bodyType?["name"] ?? "-", ["thumbnail"] = (string)product["thumbnail"] });
            return Answer(r, store.Cart(user));
        }));
        app.MapPost("/api/cart/{lineId}", (HttpRequest r, string lineId) => WithUser(r, store, user =>
        {
            var lines = store.Lines(user);
            var line = lines.OfType<JsonObject>().FirstOrDefault(l => (string)l["_id"] == lineId);
            if (line == null) return Error("Product not found", 404);
            int.TryParse(r.Form["quantity"], out int quantity);
            if (quantity < 1) lines.Remove(line); else line["quantity"] = quantity;
            return Answer(r, store.Cart(user));
        }));
        app.MapGet("/api/orders", (HttpRequest r) => WithUser(r, store, user =>
        {
            var orders = (JsonArray)(user["orders"] ?? new JsonArray()).DeepClone();
            foreach (var order in orders) order.AsObject().Remove("items");
            return Answer(r, new JsonObject { ["order"] = orders });
        }));
        app.MapGet("/api/orders/{id}", (HttpRequest r, string id) => WithUser(r, store, user =>
        {
            var order = (user["orders"] ?? new JsonArray()).AsArray().FirstOrDefault(o => (string)o["_id"] == id);
            return order == null ? Error("Order not found", 404) : Answer(r, new JsonObject { ["items"] = order["items"].DeepClone() });
        }));
        app.MapGet("/api/workout-history", (HttpRequest r) => WithUser(r, store, user =>
            Answer(r, new JsonObject { ["workout"] = (user["workoutHistory"] ??= new JsonArray()).DeepClone() })));
        app.MapGet("/api/treatments", (HttpRequest r) => WithUser(r, store, user =>
            Answer(r, new JsonObject { ["treatments"] = (user["treatments"] ?? new JsonArray()).DeepClone() })));
        app.MapGet("/api/workouts", (HttpRequest r) => WithUser(r, store, user =>
        {
            int.TryParse(r.Query["type"], out int type);
            if (type < 0 || type >= data["workouts"].AsArray().Count) return Error("Unknown workout type", 404);
            var programme = (JsonObject)data["workouts"][type].DeepClone();
            programme["enable"] = (bool)user["workoutAccess"];
            var completed = (user["completed"] ??= new JsonArray()).AsArray();
            foreach (var w in programme["workout"].AsArray()) w["completed"] = completed.Any(c => (string)c == (string)w["_id"]);
            return Answer(r, programme);
        }));
        app.MapGet("/api/quiz/{workoutId}", (HttpRequest r, string workoutId) => WithUser(r, store, user =>
            store.Workout(workoutId) == null ? Error("Workout not found", 404)
                : Answer(r, new JsonObject { ["quiz"] = data["quiz"].DeepClone(), ["coupon"] = (string)user["coupon"] })));
        app.MapPost("/api/answers", (HttpRequest r) => WithUser(r, store, user =>
        {
            var f = r.Form;
            string workoutId = f["workout_id"];
            if (store.Workout(workoutId) == null) return Error("Workout not found", 404);
            var answer = new JsonObject { ["workout_id"] = workoutId, ["score"] = (string)f["score"], ["waist"] = (string)f["waist"], ["weight"] = (string)f["weight"] };
            var photo = f.Files["image"];
            if (photo != null)
            {
                var path = "/uploads/checkins/" + Store.NewId() + ".jpg";
                using var bytes = new MemoryStream();
                photo.CopyTo(bytes);
                store.Files[path] = bytes.ToArray();
                answer["image"] = path;
                (user["workoutHistory"] ??= new JsonArray()).AsArray().Add(new JsonObject { ["image"] = path });
            }
            if (!string.IsNullOrEmpty(f["score"]) || photo != null)
            {
                var completed = (user["completed"] ??= new JsonArray()).AsArray();
                if (!completed.Any(c => (string)c == workoutId)) completed.Add(workoutId);
            }
            (user["answers"] ??= new JsonArray()).AsArray().Add(answer);
            return Answer(r, new JsonObject { ["message"] = "success" });
        }));
        app.MapGet("/api/delivery", (HttpRequest r) => WithUser(r, store, user => Answer(r, new JsonObject { ["methods"] = data["delivery"].DeepClone() })));
        app.MapPost("/api/promo", (HttpRequest r) => WithUser(r, store, user =>
        {
            string code = r.Form["code"];
            var promo = data["promoCodes"].AsArray().FirstOrDefault(p => (string)p["code"] == code);
            int pounds = promo != null ? (int)promo["pounds"] : store.Users.Any(u => u != user && (string)u["coupon"] == code) ? 500 : 0;
            var redeemed = (user["redeemed"] ??= new JsonArray()).AsArray();
            if (pounds == 0 || redeemed.Any(c => (string)c == code)) return Error("Promotion code invalid", 400);
            redeemed.Add(code);
            user["pounds_available"] = Store.Num(user["pounds_available"]) + pounds;
            return Answer(r, new JsonObject { ["message"] = "promotionCodeSuccess", ["pounds_available"] = Store.Num(user["pounds_available"]) });
        }));
        // The sign-up form that SignupFormSubmitter posts.
        app.MapPost("/", (HttpRequest r) =>
        {
            var signup = new JsonObject { ["first_name"] = (string)r.Form["first_name"], ["last_name"] = (string)r.Form["last_name"], ["email"] = (string)r.Form["email"] };
            store.Signups.Add(signup);
            return Answer(r, new JsonObject { ["message"] = "Thank you for signing up", ["email"] = (string)r.Form["email"] });
        });
        return app;
    }

    /// <summary>Runs the handler for the user whose access token the request carries.</summary>
    static IResult WithUser(HttpRequest r, Store store, Func<JsonObject, IResult> handler)
    {
        var user = store.UserByAccess(r.Headers.Authorization.ToString().Replace("Bearer ", ""));
        return user == null ? Error("Please login", 401) : handler(user);
    }

    /// <summary>JSON text with non-ASCII kept as it is, "</" written "<\/" as JSON meant for
    /// web pages is, and /uploads/ paths made absolute.</summary>
    static IResult Answer(HttpRequest request, JsonNode node, int status = 200)
    {
        var copy = node?.DeepClone();
        Absolute(copy, request.Scheme + "://" + request.Host);
        return Results.Text(copy == null ? "null" : copy.ToJsonString(s_Json).Replace("</", "<\\/"), "application/json", null, status);
    }

    static IResult Error(string message, int status) =>
        Results.Text(new JsonObject { ["message"] = message }.ToJsonString(s_Json), "application/json", null, status);

    static void Absolute(JsonNode node, string origin)
    {
        if (node is JsonObject o)
            foreach (var key in o.Select(p => p.Key).ToList())
                if (o[key] is JsonValue v && v.TryGetValue(out string s) && s.StartsWith("/uploads/")) o[key] = origin + s;
                else Absolute(o[key], origin);
        else if (node is JsonArray a)
            for (int i = 0; i < a.Count; i++)
                if (a[i] is JsonValue v && v.TryGetValue(out string s) && s.StartsWith("/uploads/")) a[i] = origin + s;
                else Absolute(a[i], origin);
    }

    /// <summary>A 64x48 white PNG.</summary>
    static readonly byte[] BlankPng = MakePng(64, 48);

    static byte[] MakePng(int width, int height)
    {
        var raw = new MemoryStream();
        for (int y = 0; y < height; y++) { raw.WriteByte(0); for (int x = 0; x < width * 3; x++) raw.WriteByte(255); }
        var packed = new MemoryStream();
        using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        void Chunk(string type, byte[] body)
        {
            var typed = System.Text.Encoding.ASCII.GetBytes(type).Concat(body).ToArray();
            png.Write(BigEndian((uint)body.Length));
            png.Write(typed);
            png.Write(BigEndian(Crc32(typed)));
        }
        Chunk("IHDR", BigEndian((uint)width).Concat(BigEndian((uint)height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
        Chunk("IDAT", packed.ToArray());
        Chunk("IEND", new byte[0]);
        return png.ToArray();
    }

    static uint Crc32(byte[] bytes)
    {
        uint crc = 0xFFFFFFFF;
        foreach (var b in bytes)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        return ~crc;
    }

    static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
}

/// <summary>What the server holds: content from data.json, and users and sessions in memory.</summary>
public class Store
{
    public readonly JsonNode Data;
    readonly Dictionary<string, JsonObject> m_Access = new(), m_Refresh = new();

    public readonly List<JsonObject> Signups = new();
    /// <summary>Uploaded check-in photos by their /uploads/ path.</summary>
    public readonly Dictionary<string, byte[]> Files = new();
    public static readonly string[] ProfileFields = { "email", "first_name", "last_name", "birthday", "area_code", "phone", "area", "address" };

    public Store(JsonNode data) { Data = data; }

    public static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 24);

    public JsonArray Users => Data["users"].AsArray();
    public JsonObject UserByEmail(string email) =>
        Users.OfType<JsonObject>().FirstOrDefault(u => string.Equals((string)u["email"], email, StringComparison.OrdinalIgnoreCase));
    public JsonObject UserByAccess(string token) => token != null && m_Access.TryGetValue(token, out var u) ? u : null;

    /// <summary>A refresh token works once: renewing takes it.</summary>
    public JsonObject TakeRefresh(string token)
    {
        if (token == null || !m_Refresh.Remove(token, out var user)) return null;
        return user;
    }

    public JsonNode Workout(string id) =>
        Data["workouts"].AsArray().SelectMany(p => p["workout"].AsArray()).FirstOrDefault(w => (string)w["_id"] == id);

    /// <summary>The user's cart lines; the total is price times quantity, summed.</summary>
    public JsonArray Lines(JsonObject user) => (user["cart"] ??= new JsonArray()).AsArray();
    public JsonObject Cart(JsonObject user) => new JsonObject
    {
        ["cart"] = Lines(user).DeepClone(),
        ["total_amount"] = Lines(user).Sum(l => Num(l["price"]) * Num(l["quantity"]))
    };

    public static double Num(JsonNode n) => double.Parse(n.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);

    public JsonObject NewSession(JsonObject user)
    {
        string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
        m_Access[access] = user;
        m_Refresh[refresh] = user;
        return new JsonObject { ["access_token"] = access, ["refresh_token"] = refresh };
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("APP_SERVER_URL") ?? "http://localhost:3000";
        var app = ServerApp.Create(url);
        Console.WriteLine("Server listening on " + url);
        app.Run();
    }
}
