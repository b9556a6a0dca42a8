// Stands in for the app's backend data: accounts, profiles, partners, products, card decks,
// coins, stickers, support messages and framed photos, in memory and seeded from seed.json.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json;
using SkiaSharp;

namespace Api;

public class User
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Photo { get; set; }
    public string Address { get; set; }
    public string HouseNumber { get; set; }
    public string ZipCode { get; set; }
    public string City { get; set; }
    public string CardNumber { get; set; }
    public bool IsMale { get; set; }
}

public record PartnerAddress(string City, string Address1, string HouseNumber);
public record Partner(int Id, int CategoryId, string Title, string Description, string LongDescription, string Photo, string Street,
    string City, string WebSite, string Index, string Email, PartnerAddress Address, double Latitude, double Longitude);
public record Product(string Title, string Description, string LongDescription, string LargeImageUrl, decimal RetailPrice, decimal CreditPrice);
public record SeedCard(int CardId, string QuestionText, string BackgroundColor);
public record Deck(double Credits, List<SeedCard> Cards);
public record Seed(List<Partner> Partners, List<Product> Products, Deck Deck, Dictionary<string, double> ShareCoins, Dictionary<string, double> Stickers);

public class Account
{
    public string Email, Password, CardNumber, ActivationCode;
    public User Profile;
    public List<int> Answers = new();
    public double Balance;
    public List<object> Messages = new();
}

public class Store
{
    readonly Seed _seed;
    readonly List<Account> _accounts = new();
    readonly Dictionary<string, Account> _tokens = new();
    readonly HashSet<string> _redeemed = new();
    readonly ConcurrentDictionary<string, byte[]> _photos = new();

    public Store(string seedPath) => _seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), JsonSerializerOptions.Web);

    public IReadOnlyList<Partner> Partners => _seed.Partners;

    /// <summary>Great-circle distance in km (haversine).</summary>
    public static double Km(double lat1, double lng1, double lat2, double lng2)
    {
        static double r(double d) => d * Math.PI / 180;
        double dLat = r(lat2 - lat1), dLng = r(lng2 - lng1);
        var a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(r(lat1)) * Math.Cos(r(lat2)) * Math.Pow(Math.Sin(dLng / 2), 2);
        return 2 * 6371.0 * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }

    static bool Num(string s, out double d) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);

    #region Accounts

    object Token(Account a)
    {
        var token = Guid.NewGuid().ToString("N");
        _tokens[token] = a;
        return new { Token = token, Barcode = a.CardNumber, a.ActivationCode, User = Profile(a).Item1 };
    }

    Account ByEmail(string email) => _accounts.Find(a => string.Equals(a.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

    public Account ByToken(string header)
    {
        lock (this) return _tokens.GetValueOrDefault(header.StartsWith("Bearer ") ? header[7..].Trim() : "");
    }

    public (object, string) Register(string firstName, string email)
    {
        lock (this)
        {
            if (string.IsNullOrWhiteSpace(email)) return (null, "An e-mail is required");
            if (ByEmail(email) != null) return (null, "This e-mail is already registered");
            string card;
            do card = "6" + string.Concat(Enumerable.Range(0, 15).Select(_ => Random.Shared.Next(10)));
            while (_accounts.Exists(a => a.CardNumber == card));
            var code = Random.Shared.Next(100000, 1000000).ToString();
            var account = new Account { Email = email.Trim(), Password = code, CardNumber = card, ActivationCode = code,
                Profile = new User { FirstName = firstName, Email = email.Trim() } };
            _accounts.Add(account);
            return (Token(account), null);
        }
    }

    public (object, string) Activate(string cardNumber, string code)
    {
        lock (this)
            return _accounts.Exists(a => a.CardNumber == cardNumber && a.ActivationCode == code) ? (null, null) : (null, "Unknown card or wrong activation code");
    }

    public (object, string) ChangePassword(string email, string oldPassword, string newPassword)
    {
        lock (this)
        {
            var a = SignIn(email, oldPassword);
            if (a == null) return (null, "Wrong e-mail or password");
            if (string.IsNullOrEmpty(newPassword)) return (null, "A new password is required");
            a.Password = newPassword;
            return (null, null);
        }
    }

    public (object, string) Login(string email, string password)
    {
        lock (this)
            return SignIn(email, password) is Account a ? (Token(a), null) : (null, "User was not found");
    }

    /// <summary>The account with this e-mail and password, or null.</summary>
    public Account SignIn(string email, string password)
    {
        lock (this)
        {
            var a = ByEmail(email);
            return a?.Password == password ? a : null;
        }
    }

    public (object, string) Profile(Account a)
    {
        lock (this)
        {
            var p = a.Profile;
            return (new User { FirstName = p.FirstName, LastName = p.LastName, Email = p.Email, Photo = p.Photo, Address = p.Address,
                HouseNumber = p.HouseNumber, ZipCode = p.ZipCode, City = p.City, IsMale = p.IsMale, CardNumber = a.CardNumber }, null);
        }
    }

    /// <summary>Saves the fields given (not null); the card number stays the account's.</summary>
    public (object, string) SaveProfile(Account a, User u)
    {
        if (u == null) return (null, "No profile given");
        lock (this)
        {
            var p = a.Profile;
            p.FirstName = u.FirstName ?? p.FirstName; p.LastName = u.LastName ?? p.LastName; p.Email = u.Email ?? p.Email;
            p.Photo = u.Photo ?? p.Photo; p.Address = u.Address ?? p.Address; p.HouseNumber = u.HouseNumber ?? p.HouseNumber;
            p.ZipCode = u.ZipCode ?? p.ZipCode; p.City = u.City ?? p.City; p.IsMale = u.IsMale;
            return (null, null);
        }
    }

    #endregion

    #region Partners and products

    public (object, string) Nearby(string lat, string lng, int? categoryId)
    {
        if (!Num(lat, out var la) || !Num(lng, out var ln)) return (null, "A position is required");
        return (_seed.Partners.Where(p => categoryId == null || p.CategoryId == categoryId)
            .Select(p => (p, km: Km(la, ln, p.Latitude, p.Longitude))).Where(x => x.km <= 50)
            .OrderBy(x => x.km).Select(x => x.p).ToList(), null);
    }

    public (object, string) TopProducts(int? topX) => (_seed.Products.Take(topX ?? _seed.Products.Count).ToList(), null);

    #endregion

    #region Cards

    object Card(int i)
    {
        var cards = _seed.Deck.Cards;
        if (i >= cards.Count) return null;
        return new { cards[i].CardId, IsFinal = i == cards.Count - 1, CoinsAward = _seed.Deck.Credits, SerialNumberInDeckCards = i + 1,
            Question = new { cards[i].QuestionText, cards[i].BackgroundColor } };
    }

    public (object, string) CurrentCard(Account a) { lock (this) return (Card(a.Answers.Count), null); }

    public (object, string) AnswerCard(Account a, int? cardId, int? answer)
    {
        lock (this)
        {
            var cards = _seed.Deck.Cards;
            int i = a.Answers.Count;
            if (i >= cards.Count || cards[i].CardId != cardId) return (null, "This is not the current card");
            if (answer is not (0 or 1)) return (null, "Unknown answer");
            a.Answers.Add(answer.Value);
            if (i == cards.Count - 1) a.Balance += _seed.Deck.Credits;
            return (Card(i + 1), null);
        }
    }

    public (object, string) CardsAvailable(Account a) { lock (this) return (a.Answers.Count < _seed.Deck.Cards.Count, null); }

    public (object, string) ResetCards(Account a) { lock (this) a.Answers.Clear(); return (true, null); }

    #endregion

    #region Coins, stickers, support

    public (object, string) Balance(Account a) { lock (this) return (new { BalanceDetails = new { Amount = a.Balance } }, null); }

    public (object, string) Share(Account a, string network)
    {
        var coins = _seed.ShareCoins.FirstOrDefault(c => string.Equals(c.Key, network, StringComparison.OrdinalIgnoreCase));
        if (coins.Key == null) return (null, "Unknown network");
        lock (this) a.Balance += coins.Value;
        return (new { Amount = coins.Value }, null);
    }

    public (object, string) Sticker(Account a, string code, string cardNumber)
    {
        if (code == null || !_seed.Stickers.TryGetValue(code.Trim(), out var credits)) return (null, "Unknown sticker code");
        lock (this)
        {
            if (!_redeemed.Add(code.Trim() + "|" + (string.IsNullOrEmpty(cardNumber) ? a.CardNumber : cardNumber)))
                return (null, "This sticker has already been used");
            a.Balance += credits;
            return (null, null);
        }
    }

    public (object, string) Support(Account a, string email, string title, string message)
    {
        lock (this) a.Messages.Add(new { Email = email, Title = title, Message = message });
        return (true, null);
    }

    public (object, string) SupportMessages(Account a) { lock (this) return (a.Messages.ToList(), null); }

    #endregion

    #region Photos

    /// <summary>Decodes the picture, draws a frame round it and keeps the framed PNG.</summary>
    public (object, string) UploadPhoto(Account a, string base64)
    {
        var bytes = new byte[(base64?.Length ?? 0) * 3 / 4 + 3];
        using var data = base64 != null && Convert.TryFromBase64String(base64, bytes, out var n) ? SKData.CreateCopy(bytes.AsSpan(0, n)) : null;
        using var codec = data == null ? null : SKCodec.Create(data);
        using var picture = codec == null ? null : SKBitmap.Decode(codec);
        if (picture == null) return (null, "Not an image");
        int border = Math.Max(8, Math.Min(picture.Width, picture.Height) / 16);
        using var framed = new SKBitmap(picture.Width + 2 * border, picture.Height + 2 * border);
        using (var canvas = new SKCanvas(framed))
        {
            canvas.Clear(new SKColor(0x6B, 0x45, 0x23));
            using var mat = new SKPaint { Color = SKColors.White };
            canvas.DrawRect(border - 3, border - 3, picture.Width + 6, picture.Height + 6, mat);
            canvas.DrawBitmap(picture, border, border);
        }
        var id = Guid.NewGuid().ToString("N");
        using var png = framed.Encode(SKEncodedImageFormat.Png, 100);
        _photos[id + ".png"] = png.ToArray();
        return (new { FileUrlFramed = "wwwroot/photos/" + id + ".png" }, null);
    }

    public byte[] Photo(string name) => _photos.GetValueOrDefault(name);

    #endregion
}
