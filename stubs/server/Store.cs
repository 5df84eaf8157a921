// Part of the stand-in for the app's REST backend (see Program.cs): its in-memory store, seeded
// from seed.json. Payments here are a billing service's and stay unpaid: nothing in this folder
// sets a payment Reserved or Captured.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Newtonsoft.Json;
using Shared;
using Shared.DTOs;
using Shared.Payment;

namespace Certificates.Server
{
    public class Store
    {
        public List<CourseDTO> Courses { get; set; } = new List<CourseDTO>();
        public List<CourseRoleDTO> Roles { get; set; } = new List<CourseRoleDTO>();
        public Dictionary<int, string> RolePasswords { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, List<MultipleChoiceQuestionDTO>> Questions { get; set; } = new Dictionary<int, List<MultipleChoiceQuestionDTO>>();
        public Dictionary<int, BytesAndMime> Files { get; set; } = new Dictionary<int, BytesAndMime>();

        public ConcurrentDictionary<int, UserDTO> Users { get; } = new ConcurrentDictionary<int, UserDTO>();
        public ConcurrentDictionary<int, Payment> Payments { get; } = new ConcurrentDictionary<int, Payment>();
        public ConcurrentQueue<EventDTO> Events { get; } = new ConcurrentQueue<EventDTO>();
        public ConcurrentQueue<ValidCertificate> Certificates { get; } = new ConcurrentQueue<ValidCertificate>();

        private int _userId, _paymentId, _eventId, _certificateId;

        public static Store Load(string path)
        {
            var store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));
            foreach (var role in store.Roles)
            {
                role.HasPassword = store.RolePasswords.TryGetValue(role.Id, out var password) && password.Length > 0;
                role.PasswordLength = role.HasPassword ? password.Length : 0;
            }
            return store;
        }

        public CourseDTO Course(int id) => Courses.FirstOrDefault(c => c.Id == id);
        public CourseRoleDTO Role(int id) => Roles.FirstOrDefault(r => r.Id == id);
        public Payment FindPayment(int id) => Payments.TryGetValue(id, out var payment) ? payment : null;

        public bool CheckRolePassword(int roleId, string password) =>
            (RolePasswords.TryGetValue(roleId, out var expected) ? expected : string.Empty) == (password ?? string.Empty);

        public static bool IsPaid(Payment payment) =>
            payment.Status == PaymentStatus.Reserved || payment.Status == PaymentStatus.Captured;

        public UserDTO AddUser(int courseId)
        {
            var user = new UserDTO { Id = Interlocked.Increment(ref _userId), CourseId = courseId };
            Users[user.Id] = user;
            return user;
        }

        public bool UpdateUser(UserDTO dto)
        {
            if (!Users.ContainsKey(dto.Id))
                return false;
            Users[dto.Id] = dto;
            return true;
        }

        public EventDTO AddEvent(EventDTO e)
        {
            e.Id = Interlocked.Increment(ref _eventId);
            Events.Enqueue(e);
            return e;
        }

        /// <summary>
        /// The role's fee counts whole units; Payment.Amount counts minor units, except for JPY.
        /// </summary>
        public Payment AddPayment(CourseRoleDTO role, CourseDTO course)
        {
            var payment = new Payment
            {
                Id = Interlocked.Increment(ref _paymentId),
                Amount = course.Currency == Currency.JPY ? role.CertificateFee : role.CertificateFee * 100,
                CurrencyType = course.Currency,
                CurrencyString = Payment.EnumToStringConverter(course.Currency),
                RoleLink = role.Id,
                CourseLink = course.Id,
                Status = PaymentStatus.Created,
                Password = RandomNumberGenerator.GetString("ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789", Payment.PasswordLength),
                TimeStamp = DateTime.UtcNow
            };
            Payments[payment.Id] = payment;
            return payment;
        }

        public ValidCertificate AddCertificate(Payment payment, ValidCertificate posted)
        {
            var certificate = new ValidCertificate
            {
                Id = Interlocked.Increment(ref _certificateId),
                CourseId = payment.CourseLink,
                PaymentId = payment.Id,
                Hash = posted.Hash,
                Created = posted.Created,
                ValidUntil = posted.ValidUntil
            };
            Certificates.Enqueue(certificate);
            return certificate;
        }

        public bool IsValid(byte[] hash) =>
            Certificates.Any(c => c.Hash.SequenceEqual(hash) && c.ValidUntil > DateTime.UtcNow);
    }
}
