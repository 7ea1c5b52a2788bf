/*
 * Converts Devanagari Unicode text to Kruti Dev encoding in one pass. A consonant starts a
 * syllable, which Syllable consumes whole; any other character is mapped alone when it is
 * Devanagari and has an entry in Map, and is copied unchanged otherwise. Inside a syllable the
 * output order differs from the input: the i-matra glyph comes before the consonant cluster, and a
 * leading reph is written after the cluster and its signs but before the bindus. Replace maps each
 * piece by the longest key that matches.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Turns Devanagari Unicode text into the Kruti Dev font's encoding, which the Hindi font draws:
/// each syllable's letters, conjuncts, half letters and matras are mapped, the i-matra is written
/// before its consonant cluster and the reph after its syllable. Characters outside Devanagari
/// stay as they are.
/// </summary>
public static class UnicodeToKrutidev
{
	/// <summary>
	/// Flat list of pairs: each even entry is a Unicode key and the entry after it is its
	/// replacement. Replace looks up keys of at most three characters, and a key listed twice keeps
	/// its later value.
	/// </summary>
	static readonly string[] Table =
	{
		"क्ष", "{k", "त्र", "=", "ज्ञ", "K", "श्र", "J", "क्र", "Ø", "द्र", "æ", "त्त", "Ù",
		"द्य", "|", "द्व", "}", "द्द", "í", "ह्न", "à", "ह्य", "á", "ह्म", "ã",
		"क्", "D", "ख्", "[", "ग्", "X", "घ्", "?", "च्", "P", "ज्", "T", "झ्", "÷", "ण्", ".",
		"त्", "R", "थ्", "F", "ध्", "/", "न्", "U", "प्", "I", "फ्", "¶", "ब्", "C", "भ्", "H",
		"म्", "E", "य्", "¸", "ल्", "Y", "व्", "O", "श्", "'", "ष्", "\"", "स्", "L", "ह्", "º",
		"रु", ":", "रू", "#", "हृ", "â", "्र", "z",
		"क", "d", "ख", "[k", "ग", "x", "घ", "?k", "ङ", "³", "च", "p", "छ", "N", "ज", "t", "झ", ">",
		"ञ", "¥", "ट", "V", "ठ", "B", "ड", "M", "ढ", "<", "ण", ".k", "त", "r", "थ", "Fk", "द", "n",
		"ध", "/k", "न", "u", "प", "i", "फ", "Q", "ब", "c", "भ", "Hk", "म", "e", "य", ";", "र", "j",
		"ल", "y", "ळ", "G", "व", "o", "श", "'k", "ष", "\"k", "स", "l", "ह", "g",
		"क़", "d+", "ख़", "[k+", "ग़", "x+", "ज़", "t+", "ड़", "M+", "ढ़", "<+", "फ़", "Q+", "य़", ";+",
		"ा", "k", "ी", "h", "ु", "q", "ू", "w", "ृ", "`", "े", "s", "ै", "S", "ो", "ks", "ौ", "kS",
		"ॉ", "kW", "ं", "a", "ँ", "¡", "ः", "%", "्", "~", "़", "+", "ि", "f",
		"अ", "v", "आ", "vk", "इ", "b", "ई", "bZ", "उ", "m", "ऊ", "Å", "ऋ", "_", "ए", ",", "ऐ", ",s",
		"ओ", "vks", "औ", "vkS", "ऑ", "vkW", "।", "A", "॥", "AA",
		"०", "å", "१", "ƒ", "२", "„", "३", "…", "४", "†", "५", "‡", "६", "ˆ", "७", "‰", "८", "Š", "९", "‹",
	};

	static readonly Dictionary<string, string> Map = new Dictionary<string, string>();

	static UnicodeToKrutidev()
	{
		for (int i = 0; i < Table.Length; i += 2)
		{
			Map[Table[i]] = Table[i + 1];
		}
	}

	static bool IsDevanagari(char c)
	{
		return c >= '\u0900' && c <= '\u097F';
	}

	static bool IsConsonant(char c)
	{
		return (c >= 'क' && c <= 'ह') || (c >= '\u0958' && c <= '\u095F');
	}

	/// <summary>Matras other than the i-matra, the halant, the nukta and the bindus.</summary>
	static bool IsSign(char c)
	{
		return c >= '\u093C' && c <= '\u094D' && c != 'ि' && c != '\u093D';
	}

	static bool IsBindu(char c)
	{
		return c >= '\u0901' && c <= '\u0903';
	}

	public static string UnicodeToKrutiDev(string text)
	{
		StringBuilder sb = new StringBuilder();
		int i = 0;
		while (i < text.Length)
		{
			if (IsConsonant(text[i]))
			{
				i = Syllable(text, i, sb);
			}
			else
			{
				string s = text[i].ToString();
				sb.Append(IsDevanagari(text[i]) && Map.ContainsKey(s) ? Map[s] : s);
				i++;
			}
		}
		return sb.ToString();
	}

	static int Syllable(string t, int i, StringBuilder sb)
	{
		bool reph = false;
		// A reph is "र" + halant + consonant, as in "र्म": the first two characters are skipped
		// and the flag is set. A "र्" at the end of the text, or before a non-consonant, goes
		// through the ordinary path.
		if (t[i] == 'र' && i + 2 < t.Length && t[i + 1] == '्' && IsConsonant(t[i + 2]))
		{
			reph = true;
			i += 2;
		}
		int start = i;
		i = Consonant(t, i);
		// Each halant followed by a consonant extends the cluster, so "स्त्र" is read whole. A
		// halant with no consonant after it ends the cluster and is then taken as a sign, because
		// IsSign's range includes it.
		while (i + 1 < t.Length && t[i] == '्' && IsConsonant(t[i + 1]))
		{
			i = Consonant(t, i + 1);
		}
		bool iMatra = i < t.Length && t[i] == 'ि';
		if (iMatra)
		{
			i++;
		}
		int signs = i;
		while (i < t.Length && IsSign(t[i]))
		{
			i++;
		}
		int bindus = i;
		while (i < t.Length && IsBindu(t[i]))
		{
			i++;
		}
		if (iMatra)
		{
			sb.Append("f");
		}
		// For "कि": the cluster ends at 1, iMatra moves i to 2, and signs = bindus = 2. So "f" is
		// written first, and Replace then gets only "क" (length 2 - 1 - 0 = 1), leaving out the
		// i-matra.
		Replace(t.Substring(start, iMatra ? signs - 1 - start : signs - start) + t.Substring(signs, bindus - signs), sb);
		if (reph)
		{
			sb.Append("Z");
		}
		Replace(t.Substring(bindus, i - bindus), sb);
		return i;
	}

	static int Consonant(string t, int i)
	{
		i++;
		return i < t.Length && t[i] == '़' ? i + 1 : i;
	}

	/// <summary>Longest match first; a consonant before "्र" keeps its full form and takes the "z".</summary>
	static void Replace(string s, StringBuilder sb)
	{
		int p = 0;
		while (p < s.Length)
		{
			int n = 3;
			while (n > 1 && (p + n > s.Length || !Map.ContainsKey(s.Substring(p, n))))
			{
				n--;
			}
			// For "ग्र" no three-letter key matches but "ग्" does. Because "र" follows the halant,
			// n drops to 1: the full "ग" is written, and the next pass matches "्र" as a pair.
			if (n == 2 && p + 2 < s.Length && s[p + 1] == '्' && s[p + 2] == 'र')
			{
				n = 1;
			}
			string key = s.Substring(p, n);
			sb.Append(Map.ContainsKey(key) ? Map[key] : key);
			p += n;
		}
	}
}
