// Stands in for the Facebook and Google sign-in providers. No provider is ever linked here, so
// there is no linked sign-in value.
public static class SignInStandIn
{
    // 연결된 공급자가 없으므로 값은 늘 null
    public static string Get(string key)
    {
        return null;
    }
}
