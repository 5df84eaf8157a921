namespace Shared.Payment.Stripe
{
    /// <summary>
    /// Holds the setting name under which the secret is looked up, not the secret.
    /// </summary>
    public static class StripeConstants
    {
        // Enviroment variables in application settings
        public const string STRIPE_KEY_Secret = "STRIPE_KEY_Secret";
    }
}
