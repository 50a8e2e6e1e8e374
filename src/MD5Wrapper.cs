/*
 * Returns the MD5 hash of a string's UTF-8 bytes as lowercase hexadecimal.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System;

[UnityEngine.NotRenamed]
[UnityEngine.NotConverted]
public static class MD5Wrapper {

	[UnityEngine.NotRenamed]
	public static string Md5Sum(string strToEncrypt)
	{
	    System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
	    byte[] bytes = ue.GetBytes(strToEncrypt);
	
	    // hash bytes
	    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
	    byte[] hashBytes = md5.ComputeHash(bytes);
	    md5.Clear();
	
	    // Convert the hash bytes to a string (base 16)
	    string hashString = "";
	
	    for (int i = 0; i < hashBytes.Length; i++)
	    {
	        // Convert.ToString gives a single digit for values below 16. Padding turns byte 0x0a
	        // into "0a", so each byte yields exactly two characters.
	        hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
	    }
	    // Sixteen hash bytes already give 32 characters, so this padding changes nothing.
	    return hashString.PadLeft(32, '0');
	}
}
