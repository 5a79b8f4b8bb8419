// Stands in for the Facebook and Google sign-in providers. No provider is ever linked here, so the
// record of linked sign-in values stays empty.
using System.Collections.Generic;

public static class SignInStandIn
{
    private static readonly Dictionary<string, string> auth = new Dictionary<string, string>();

    // 연결된 값, 없으면 null
    public static string Get(string key)
    {
        string value;
        return auth.TryGetValue(key, out value) ? value : null;
    }
}
