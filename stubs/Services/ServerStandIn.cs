// Stands in for the game's back-end server: it hands out guest identities, holds each identity's
// topaz balance, redeems coupons, answers the (empty) mail list and receives the socket messages. It
// lives in this process and keeps its state for the run; no address is dialled.
using System;
using System.Collections.Generic;
using System.IO;

public static class ServerStandIn
{
    /// <summary>
    /// Setting: path of the coupon table, a text file with one "CODE AMOUNT" pair a line.
    /// null (the default) means no coupon is configured, so every code fails.
    /// </summary>
    public static string CouponFile;

    private static readonly Dictionary<string, double> topaz = new Dictionary<string, double>();
    private static readonly Dictionary<string, HashSet<string>> usedCoupons = new Dictionary<string, HashSet<string>>();

    // 게스트 identity 발급 (로그인 공급자가 연결되기 전)
    public static string GetId(string identityPoolId)
    {
        string id = identityPoolId + ":" + Guid.NewGuid().ToString();
        usedCoupons[id] = new HashSet<string>();
        return id;
    }

    /// <summary>
    /// Returns the balance the server holds. The first sync of an identity starts its balance from
    /// the topaz the client holds.
    /// </summary>
    public static double GetCurrency(string id, double held)
    {
        if (!topaz.ContainsKey(id))
        {
            topaz[id] = held;
        }
        return topaz[id];
    }

    /// <summary>
    /// Applies delta to the balance and returns the amount applied; a spend beyond the balance is
    /// refused and answered with 0.
    /// </summary>
    public static double ModifyTopaz(string id, double delta)
    {
        double balance;
        topaz.TryGetValue(id, out balance);
        if (balance + delta < 0)
        {
            return 0;
        }
        topaz[id] = balance + delta;
        return delta;
    }

    /// <summary>
    /// Redeems a coupon code once per identity. true: answer is the topaz amount of the code;
    /// false: answer is the failure message.
    /// </summary>
    public static bool UseCoupon(string id, string code, out string answer)
    {
        if (string.IsNullOrEmpty(code))
        {
            answer = "Please enter a coupon code.";
            return false;
        }

        string amount = null;
        if (CouponFile != null)
        {
            foreach (string line in File.ReadAllLines(CouponFile))
            {
                string[] pair = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (pair.Length == 2 && pair[0] == code)
                {
                    amount = pair[1];
                }
            }
        }

        if (amount == null)
        {
            answer = "Invalid coupon code.";
            return false;
        }
        if (!usedCoupons[id].Add(code))
        {
            answer = "This coupon has already been used.";
            return false;
        }

        answer = amount;
        return true;
    }

    // 우편함 (우편은 오지 않으므로 늘 비어 있다)
    public static Dictionary<string, string> GetMail(string id)
    {
        return new Dictionary<string, string>();
    }

    // 소켓 메시지는 받기만 하고 아무것도 하지 않는다
    public static void SocketMessage(string id, string message)
    {
    }
}
