// Stand-in for the outside services the program talks to, for local runs and tests: the national
// health record and e-card endpoints (IHE), the Elverio consumer service, the HL7 MLLP receiver and
// the sign-in service the API trusts. It answers from the sample residents in SampleData.cs and the
// demo documents and medication lists of Telbezo.Obnotro.S0/demo, and keeps the
// contact-confirmation state in memory. It is not any of the real services.
using ObnotroServices;

var builder = WebApplication.CreateBuilder(args);
var urls = builder.Configuration["urls"] ?? "http://127.0.0.1:5080";
builder.WebHost.UseUrls(urls);
builder.Services.AddSingleton<SampleData>();

var app = builder.Build();

app.MapIhe();
app.MapElverio();
app.MapIdSrv();
Hl7Listener.Start(app.Services, int.Parse(builder.Configuration["hl7port"] ?? "2575"));

app.Run();
