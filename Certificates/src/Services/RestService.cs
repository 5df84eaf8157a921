/*
 * Wraps the certificates web API over one HttpClient that asks for JSON. Most calls follow one
 * pattern: send the request, call EnsureSuccessStatusCode inside a try, turn any exception or
 * failure status into null or false, then read the body and deserialize it with Json.NET. Some
 * writes count as successful only on 201 Created. The Vipps initialization and the token check
 * have no try, so network exceptions reach their callers. Payment and Vipps addresses are built on
 * the API base address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Certificates.Helpers;
using Certificates.Models;
using Newtonsoft.Json;
using Shared;
using Shared.DTOs;
using Shared.Payment;
using Shared.Payment.Vipps;

namespace Certificates.Services {
    public class RestService {
        /// <summary>
        /// One client is reused for all calls, and its Accept header is set once in the
        /// constructor.
        /// </summary>
        HttpClient _client;

        private const string JsonMediaType = "application/json";
        /// <summary>
        /// Read once when the type initializes, so changing the environment variable later has no
        /// effect.
        /// </summary>
        private static readonly string ApiBaseUri = Environment.GetEnvironmentVariable("CERTIFICATES_API") ?? "https://service.example/api/";
        private static readonly string PaymentBaseUri = ApiBaseUri + "pay/";
        private static readonly string VippsBaseUri = PaymentBaseUri + "vipps/";

        public RestService() {
            _client = new HttpClient();
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(JsonMediaType));
        }

        public async Task<int?> GetUserIdAsync(int courseId) {
            // The request body is empty and the course id travels in the path.
            var content = new StringContent("", Encoding.UTF8, JsonMediaType);
            var uri = $"{ApiBaseUri}users/{courseId}";

            var response = new HttpResponseMessage();
            try {
                response = await _client.PostAsync(uri, content);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return null;
            }

            var serializedUser = string.Empty;
            using (var responseContent = response.Content)
                serializedUser = await responseContent.ReadAsStringAsync();

            var user = JsonConvert.DeserializeObject<UserDTO>(serializedUser);
            // A body of JSON null deserializes to null, and the method then returns null as it
            // does on failure.
            return user?.Id;
        }

        public async Task<bool> UpdateUser(AppUser user, CourseDTO course, CourseRoleDTO role) {
            var dto = new UserDTO() {Id = user.Id, CourseId = course.Id, RoleId = role.Id, BirthYear = user.BirthYear, Gender = user.Gender};
            var json = JsonConvert.SerializeObject(dto);
            var content = new StringContent(json, Encoding.UTF8, JsonMediaType);

            var response = new HttpResponseMessage();
            try {
                response = await _client.PutAsync(ApiBaseUri + "users", content);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return false;
            }

            // A success code other than 201, such as 200 or 204, passes EnsureSuccessStatusCode
            // but still makes this return false.
            return response.StatusCode == HttpStatusCode.Created;
        }

        public async Task<bool> PostEvent(EventDTO e) {
            var json = JsonConvert.SerializeObject(e);
            var content = new StringContent(json, Encoding.UTF8, JsonMediaType);

            var response = new HttpResponseMessage();
            try {
                response = await _client.PostAsync(ApiBaseUri + "events", content);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return false;
            }

            // As in UpdateUser, only 201 Created counts as success.
            return response.StatusCode == HttpStatusCode.Created;
        }

        public virtual async Task<List<CourseDTO>> GetActiveCoursesAsync() {
            var uri = ApiBaseUri + "courses/active";

            var response = new HttpResponseMessage();
            try {
                response = await _client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception e) {
                // This is the only method here that logs its failure before returning. It is
                // virtual, so a subclass can replace the request.
                Log.Error("Failed to load active courses", e, "ICPR_active_course_load1");
                return null;
            }

            var serializedCourses = string.Empty;
            using (var responseContent = response.Content)
                serializedCourses = await responseContent.ReadAsStringAsync();

            var courses = JsonConvert.DeserializeObject<List<CourseDTO>>(serializedCourses);
            return courses;
        }

        public async Task<CourseDTO> GetAllCourseAsync(int courseId) {
            var uri = $"{ApiBaseUri}courses/{courseId}";

            var response = new HttpResponseMessage();
            try {
                response = await _client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return null;
            }

            var serializedCourse = string.Empty;
            using (var responseContent = response.Content)
                serializedCourse = await responseContent.ReadAsStringAsync();

            var course = JsonConvert.DeserializeObject<CourseDTO>(serializedCourse);
            return course;
        }

        public async Task<List<CourseRoleDTO>> GetActiveRolesAsync(int courseId) {
            var uri = $"{ApiBaseUri}roles/ActiveRolesByCourse/{courseId}";

            var response = new HttpResponseMessage();
            try {
                response = await _client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return null;
            }

            var serializedRoles = string.Empty;
            using (var responseContent = response.Content)
                serializedRoles = await responseContent.ReadAsStringAsync();

            var roles = JsonConvert.DeserializeObject<List<CourseRoleDTO>>(serializedRoles);
            return roles;
        }

        public async Task<bool> CheckRolePassword(int roleId, string rolePassword) {
            var uri = $"{ApiBaseUri}roles/checkpassword/{roleId}";
            // The password is sent as a JSON string literal, and null becomes an empty string. Any
            // success status means the password is accepted, and an error status or exception
            // gives false.
            var passwordString = JsonConvert.SerializeObject(rolePassword ?? string.Empty);
            var content = new StringContent(passwordString, Encoding.UTF8, JsonMediaType);

            var request = new HttpRequestMessage(HttpMethod.Post, uri) {
                Content = content
            };

            var response = new HttpResponseMessage();
            try {
                response = await _client.SendAsync(request);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return false;
            }

            return true;
        }

        public async Task<List<MultipleChoiceQuestionApp>> GetQuestionsAsync(int courseId, int n) {
            // n is passed in the path as the number of questions to fetch.
            var uri = $"{ApiBaseUri}questions/course/{courseId}/{n}";

            var response = new HttpResponseMessage();
            try {
                response = await _client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return null;
            }

            var serializedQuestions = string.Empty;
            using (var responseContent = response.Content)
                serializedQuestions = await responseContent.ReadAsStringAsync();

            var questions = JsonConvert.DeserializeObject<List<MultipleChoiceQuestionDTO>>(serializedQuestions);
            // Each question DTO is wrapped in a MultipleChoiceQuestionApp for the app's own use.
            return questions.Select(dto => new MultipleChoiceQuestionApp(dto)).ToList();
        }

        public async Task<BytesAndMime> DownloadImage(int fileId) {
            var uri = $"{ApiBaseUri}files/bytes/{fileId}";
            var response = new HttpResponseMessage();
            try {
                response = await _client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return null;
            }

            var serializedImageBytes = new byte[50000000];
            using (var responseContent = response.Content) {
                serializedImageBytes = await responseContent.ReadAsByteArrayAsync();
            }

            IEnumerable<string> values = new List<string>();
            // The MIME type is the first Content-Type value from the response headers.
            response.Content.Headers.TryGetValues("Content-Type", out values);

            var valuesList = values.ToList();

            var bytesAndMime = new BytesAndMime {Bytes = serializedImageBytes, Mime = valuesList[0]};
            return bytesAndMime;
        }

        public async Task<bool> StoreCertificateHash(ValidCertificateWithPaymentPassword certificate, int paymentId) {
            // The 60-second token cancels the post. Cancellation throws and is caught, so a
            // timeout also returns false.
            var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(60));
            var content = new StringContent(JsonConvert.SerializeObject(certificate), Encoding.UTF8, JsonMediaType);
            var uri = $"{ApiBaseUri}certificates/{paymentId}";
            var response = new HttpResponseMessage();
            try {
                // There is no EnsureSuccessStatusCode here, and the status check below gives false
                // for anything but 201.
                response = await _client.PostAsync(uri, content, timeout.Token);
            }
            catch (Exception) {
                return false;
            }
            finally {
                // The finally block disposes the token source on both the success path and the
                // failure path.
                timeout.Dispose();
            }

            return response.StatusCode == HttpStatusCode.Created;
        }

        /// <summary>
        /// Gets (and possibly creates) a payment, to be able to finnish registering a new user. If cannot complete, null will be returned
        /// </summary>
        /// <param name="roleId">Id of role to register as</param>
        /// <returns>payment or null</returns>
        public async Task<Payment> GetPayment(int roleId, string rolePassword = "") {
            var uri = $"{PaymentBaseUri}init/{roleId}";
            var request = new HttpRequestMessage(HttpMethod.Post, uri) {
                Content = new StringContent(rolePassword, Encoding.UTF8, JsonMediaType)
            };
            var response = new HttpResponseMessage();
            try {
                response = await _client.SendAsync(request);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return null;
            }

            var serializedPayment = string.Empty;
            using (var responseContent = response.Content) {
                serializedPayment = await responseContent.ReadAsStringAsync();
            }

            var payment = JsonConvert.DeserializeObject<Payment>(serializedPayment);
            return payment;
        }

        public async Task<bool> RevokePaymentBeforeRequestingNewPayment(int paymentId, string paymentPassword) {
            var uri = $"{PaymentBaseUri}revoke/{paymentId}";
            // The payment password is JSON-encoded the same way as in CheckRolePassword.
            var passwordString = JsonConvert.SerializeObject(paymentPassword ?? string.Empty);
            var request = new HttpRequestMessage(HttpMethod.Post, uri) {
                Content = new StringContent(passwordString, Encoding.UTF8, JsonMediaType)
            };

            var response = new HttpResponseMessage();
            try {
                response = await _client.SendAsync(request);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return false;
            }

            return true;
        }

        #region VIPPS

        public async Task<EcomInitResponse> InitVippsPayment(int paymentId) {
            var uri = $"{VippsBaseUri}init/app/{paymentId}";
            // There is no try here, so a network exception reaches the caller, while an error
            // status returns null.
            var response = await _client.GetAsync(uri);
            if (!response.IsSuccessStatusCode)
                return null;

            var serializedPayment = string.Empty;
            using (var httpContent = response.Content) {
                serializedPayment = await httpContent.ReadAsStringAsync();
            }

            var payment = JsonConvert.DeserializeObject<EcomInitResponse>(serializedPayment);
            return payment;
        }

        public async Task<bool> SyncVippsAndDb(int paymentId) {
            var uri = $"{VippsBaseUri}sync/{paymentId}";
            var response = new HttpResponseMessage();
            try {
                response = await _client.GetAsync(uri);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return false;
            }

            return true;
        }

        public async Task<bool> ConfirmCertificateToken(int paymentId) {
            var uri = $"{PaymentBaseUri}checktoken/{paymentId}";
            // Also without a try: any success status returns true, an error status returns false,
            // and exceptions propagate.
            var response = await _client.GetAsync(uri);

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> ConfirmCertificateValidity(byte[] hash) {
            var uri = $"{ApiBaseUri}certificates/validate/";
            var response = new HttpResponseMessage();
            var request = new HttpRequestMessage(HttpMethod.Post, uri) {
                Content = new StringContent(JsonConvert.SerializeObject(hash), Encoding.UTF8, JsonMediaType)
            };

            try {
                response = await _client.SendAsync(request);
                response.EnsureSuccessStatusCode();
            }
            catch (Exception) {
                return false;
            }

            return true;
        }

        public async Task<bool> RefundPayment(int paymentId, string paymentPassword) {
            var uri = $"{PaymentBaseUri}refund/{paymentId}";
            var passwordString = JsonConvert.SerializeObject(paymentPassword ?? string.Empty);

            var request = new HttpRequestMessage(HttpMethod.Post, uri) {
                Content = new StringContent(passwordString, Encoding.UTF8, JsonMediaType)
            };
            try {
                var response = await _client.SendAsync(request);
                // The status is returned directly instead of through EnsureSuccessStatusCode, and
                // only exceptions reach the catch.
                return response.IsSuccessStatusCode;
            }
            catch (Exception) {
                return false;
            }
        }

        #endregion
    }
}
