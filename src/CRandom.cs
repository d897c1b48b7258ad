/*
 * Provides one shared random generator, seeded from four cryptographic random bytes. The same seed
 * also initializes UnityEngine.Random.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class CRandom : System.Random
{
	private static CRandom _instance = null;

	public static CRandom Inst
	{
		get{
			// シード得て
			if ( _instance == null ) {
				byte[] byte4 = new byte[4] ;
				RNGCryptoServiceProvider Gen = new RNGCryptoServiceProvider () ;
				Gen.GetBytes ( byte4 );
				var seed = BitConverter.ToInt32(byte4, 0) ;
				_instance = new CRandom(seed);
			}

			return _instance;
		}
	}

	private CRandom(int seed) : base(seed)
	{
		UnityEngine.Random.InitState(seed);
	}

	/// <summary>
	/// Example: Next(1, 6) calls base.Next(1, 7), which returns a value from 1 to 6.
	/// </summary>
	public override int Next(int minValue, int maxValue)
	{
		// min ~ maxの整数を返す。（maxを返すことがある。）
		// 今まで間違っていた可能性を含めて.NET基底の返すもので統一する
		return base.Next(minValue, maxValue + 1) ;
	}
}
