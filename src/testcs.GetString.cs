using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

partial class testcs : MonoBehaviour
{
    private string dataPassword = "DATA_PASSWORD_PLACEHOLDER";

    public testcs()
    {
    }

    /* TripleDES를 이용해서 key에 대한 data 가져오기
     * data를 찾을 key를 입력받음
     */
    public string GetString(string key)
    {
        using MD5 md5 = MD5.Create();  // md5

        System.Byte[] md5key = md5.ComputeHash(Encoding.UTF8.GetBytes(key)); // key인코드 결과값 굽기 md5 이용
        string evenKey = Encoding.UTF8.GetString(md5key); // 일반 Key를 인식하지 못하게 변경된 key

        System.Byte[] arrKey = md5.ComputeHash(Encoding.UTF8.GetBytes(dataPassword)); //md5 변환 key

        evenKey = key.Substring(1, 1) + evenKey;

        if (!PlayerPrefs.HasKey(evenKey))
        {
            return "no data key";
        }

        string value = PlayerPrefs.GetString(evenKey); //data찾기

        System.Byte[] inputvalue = Convert.FromBase64String(value);

        //triple des solution
        using TripleDES crypt = new TripleDESCryptoServiceProvider();
        crypt.Key = arrKey;
        crypt.Mode = CipherMode.ECB;
        using ICryptoTransform cipher = crypt.CreateDecryptor();
        System.Byte[] arrBytValue = cipher.TransformFinalBlock(inputvalue, 0, inputvalue.Length);

        string resultData = Encoding.UTF8.GetString(arrBytValue);

        return resultData;
    }
}
