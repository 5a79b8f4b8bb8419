using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

partial class testcs : MonoBehaviour
{
		
		//This will encrpt the value 
		//If the value is empty string it will be set to "None";
		public void SetString(string key, string value)
		{
		    using MD5 md5 = new MD5CryptoServiceProvider();
		    Byte[] md5key = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
		    string evenKey = UTF8Encoding.UTF8.GetString(md5key);
			
		    Byte[] key_data = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(dataPassword));
			
			evenKey = key.Substring(1,1)+evenKey;
			
			if(value == string.Empty){
				value = "None";
			}
			
			Byte[] data = System.Text.UTF8Encoding.UTF8.GetBytes(value);
			
		    using TripleDES tripDes = new TripleDESCryptoServiceProvider(); // setup our encryptor
		    tripDes.Key = key_data; // set our key
		    tripDes.Mode = CipherMode.ECB;
		    using ICryptoTransform transform = tripDes.CreateEncryptor(); // create an encryptor for our symmetric algorithm (key)
		
		    byte[] encryptedData = transform.TransformFinalBlock (data, 0, data.Length);
		    string base64String = System.Convert.ToBase64String(encryptedData);
			
		    PlayerPrefs.SetString(evenKey, base64String);
		}

};
