// Stand-in for the SAML 2.0 identity provider (sign-in service) the Host trusts, not to be had
// here. The Host's GET /auth hands out this IdP's URL; here a user is named and a SAML Response
// signed with a local self-signed certificate is auto-posted to the Host's POST /auth.
//   GET /?email=&firstName=&lastName=[&SAMLRequest=&RelayState=]  auto-posting form (a sign-in
//       form first when a field is missing)
//   GET /certificate  the public certificate (PEM) the Host must trust
// Settings (--Name value): Issuer, AcsUrl, Audience, CertificateDirectory (default stubs/SamlIdp/.local).
// Start: dotnet run --project stubs/SamlIdp -- --urls http://127.0.0.1:5099
//        (... -- print-certificate: prints the certificate and exits)
using System.Net;
using ITfoxtec.Identity.Saml2.MvcCore;

namespace SamlIdp;

public static class Program
{
    public static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var settings = builder.Configuration;
        var certificate = IdpCertificate.LoadOrCreate(settings["CertificateDirectory"] ?? Path.Combine(builder.Environment.ContentRootPath, ".local"));
        if (args.Contains("print-certificate"))
        {
            Console.Write(certificate.ExportCertificatePem());
            return;
        }
        var issuer = new SamlResponseIssuer(settings["Issuer"] ?? "urn:saml-idp-stand-in", certificate,
            settings["AcsUrl"] ?? "http://127.0.0.1:5000/auth", settings["Audience"] ?? "urn:alralio:host");

        var app = builder.Build();
        app.MapGet("/certificate", () => Results.Text(certificate.ExportCertificatePem()));
        app.MapGet("/", (HttpRequest request) =>
        {
            string email = request.Query["email"], firstName = request.Query["firstName"], lastName = request.Query["lastName"];
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(firstName) || string.IsNullOrEmpty(lastName))
                return Results.Content(SignInForm(request), "text/html");
            return Results.Content(issuer.Issue(request.ToGenericHttpRequest(), email, firstName, lastName).PostContent, "text/html");
        });
        app.Run();
    }

    private static string SignInForm(HttpRequest request)
    {
        string Input(string name, string type, string extra) =>
            $"<input type=\"{type}\" name=\"{name}\" value=\"{WebUtility.HtmlEncode(request.Query[name])}\"{extra}/>";
        string Field(string name, string type) => type == "hidden" ? Input(name, type, "") : $"<p><label>{name} {Input(name, type, " required")}</label></p>";
        string carried = string.Concat(new[] { "SAMLRequest", "RelayState" }.Where(n => request.Query.ContainsKey(n)).Select(n => Field(n, "hidden")));
        return $"<!DOCTYPE html><html><body><h1>Sign in (SAML IdP stand-in)</h1><form method=\"get\">{carried}"
            + Field("email", "email") + Field("firstName", "text") + Field("lastName", "text")
            + "<button type=\"submit\">Sign in</button></form></body></html>";
    }
}
