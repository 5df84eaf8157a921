// Stand-in for the app's REST backend (the service that Certificates' RestService calls), which
// can't be had here: an ASP.NET Core minimal API with the routes and status codes RestService uses,
// over the in-memory Store seeded from seed.json. Payments are a billing service: they answer unpaid.
// Start: dotnet run --project stubs/server (127.0.0.1, port from SERVER_PORT, default 5080, or --urls).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Shared;
using Shared.DTOs;
using Shared.Payment;
using Shared.Payment.Vipps;

namespace Certificates.Server
{
    public static class Program
    {
        public static void Main(string[] args) => CreateApp(args).Run();

        /// <summary>
        /// Builds the server; its Store is the singleton service of type Store.
        /// </summary>
        public static WebApplication CreateApp(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls($"http://127.0.0.1:{builder.Configuration["SERVER_PORT"] ?? "5080"}");
            var store = Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(store);
            var app = builder.Build();
            var api = app.MapGroup("/api");

            api.MapPost("users/{courseId:int}", (int courseId) =>
                store.Course(courseId) == null ? Results.NotFound() : Json(store.AddUser(courseId), 201));
            api.MapPut("users", async (HttpRequest request) =>
            {
                var user = await Read<UserDTO>(request);
                if (user == null)
                    return Results.BadRequest();
                return store.UpdateUser(user) ? Json(user, 201) : Results.NotFound();
            });
            api.MapPost("events", async (HttpRequest request) =>
            {
                var e = await Read<EventDTO>(request);
                return e == null ? Results.BadRequest() : Json(store.AddEvent(e), 201);
            });

            api.MapGet("courses/active", () => Json(store.Courses.Where(c => c.IsActive)));
            api.MapGet("courses/{id:int}", (int id) =>
                store.Course(id) is CourseDTO course ? Json(course) : Results.NotFound());

            api.MapGet("roles/ActiveRolesByCourse/{courseId:int}", (int courseId) =>
                store.Course(courseId) == null ? Results.NotFound() : Json(store.Roles.Where(r => r.CourseId == courseId && r.IsActive)));
            api.MapPost("roles/checkpassword/{roleId:int}", async (int roleId, HttpRequest request) =>
            {
                if (store.Role(roleId) == null)
                    return Results.NotFound();
                return store.CheckRolePassword(roleId, await Read<string>(request)) ? Results.Ok() : Results.StatusCode(401);
            });

            api.MapGet("questions/course/{courseId:int}/{n:int}", (int courseId, int n) =>
            {
                if (store.Course(courseId) == null)
                    return Results.NotFound();
                store.Questions.TryGetValue(courseId, out var questions);
                return Json((questions ?? new System.Collections.Generic.List<MultipleChoiceQuestionDTO>())
                    .OrderBy(_ => Random.Shared.Next()).Take(Math.Max(n, 0)).Select(WithOptions));
            });

            api.MapGet("files/bytes/{id:int}", (int id) =>
                store.Files.TryGetValue(id, out var file) ? Results.Bytes(file.Bytes, file.Mime) : Results.NotFound());

            var pay = api.MapGroup("pay");
            pay.MapPost("init/{roleId:int}", (int roleId) =>
            {
                var role = store.Role(roleId);
                if (role == null || !role.IsActive)
                    return Results.NotFound();
                return Json(store.AddPayment(role, store.Course(role.CourseId)), 201);
            });
            pay.MapPost("revoke/{id:int}", async (int id, HttpRequest request) =>
            {
                var payment = store.FindPayment(id);
                var denied = Deny(payment, await Read<string>(request));
                if (denied != null)
                    return denied;
                if (Store.IsPaid(payment))
                    return Results.Conflict();
                payment.Status = PaymentStatus.Revoked;
                return Results.Ok();
            });
            pay.MapPost("refund/{id:int}", async (int id, HttpRequest request) =>
            {
                var payment = store.FindPayment(id);
                var denied = Deny(payment, await Read<string>(request));
                if (denied != null)
                    return denied;
                if (!Store.IsPaid(payment))
                    return Results.Conflict();
                payment.Status = PaymentStatus.Refunded;
                return Results.Ok();
            });
            pay.MapGet("checktoken/{id:int}", (int id) =>
            {
                var payment = store.FindPayment(id);
                if (payment == null)
                    return Results.NotFound();
                return Store.IsPaid(payment) ? Results.Ok() : Results.StatusCode(402);
            });
            pay.MapGet("vipps/init/app/{id:int}", (int id) =>
            {
                var payment = store.FindPayment(id);
                if (payment == null)
                    return Results.NotFound();
                if (payment.Status != PaymentStatus.Created && payment.Status != PaymentStatus.Initiated)
                    return Results.Conflict();
                var orderId = $"{payment.Id}-{DateTime.UtcNow.Ticks}";
                payment.VippsOrderId = orderId.Substring(0, Math.Min(orderId.Length, VippsConstants.MAX_LENGTH_PAYMENT_ID));
                payment.Status = PaymentStatus.Initiated;
                return Json(new EcomInitResponse { orderId = payment.VippsOrderId, url = Constants.payOnlineUrl + payment.Id });
            });
            // Nothing is paid at a billing service here, so there is no new status to take over.
            pay.MapGet("vipps/sync/{id:int}", (int id) =>
                store.FindPayment(id) == null ? Results.NotFound() : Results.Ok());

            api.MapPost("certificates/{paymentId:int}", async (int paymentId, HttpRequest request) =>
            {
                var posted = await Read<ValidCertificateWithPaymentPassword>(request);
                if (posted?.Hash == null)
                    return Results.BadRequest();
                var payment = store.FindPayment(paymentId);
                var denied = Deny(payment, posted.PaymentPassword);
                if (denied != null)
                    return denied;
                if (!Store.IsPaid(payment))
                    return Results.StatusCode(402);
                return Json(store.AddCertificate(payment, posted), 201);
            });
            api.MapPost("certificates/validate", async (HttpRequest request) =>
            {
                var hash = await Read<byte[]>(request);
                return hash != null && store.IsValid(hash) ? Results.Ok() : Results.NotFound();
            });
            return app;
        }

        static IResult Json(object value, int status = 200) =>
            Results.Text(JsonConvert.SerializeObject(value), "application/json", null, status);

        static async Task<T> Read<T>(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                try { return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync()); }
                catch (JsonException) { return default; }
            }
        }

        static IResult Deny(Payment payment, string password)
        {
            if (payment == null)
                return Results.NotFound();
            return payment.Password == password ? null : Results.StatusCode(401);
        }

        /// <summary>
        /// A copy of the question whose Options are its alternatives in a new order.
        /// </summary>
        static MultipleChoiceQuestionDTO WithOptions(MultipleChoiceQuestionDTO question)
        {
            var copy = JsonConvert.DeserializeObject<MultipleChoiceQuestionDTO>(JsonConvert.SerializeObject(question));
            copy.Options = new[] { copy.Alternative1, copy.Alternative2, copy.Alternative3, copy.Alternative4 }
                .Where(a => !string.IsNullOrEmpty(a)).OrderBy(_ => Random.Shared.Next()).ToList();
            return copy;
        }
    }
}
