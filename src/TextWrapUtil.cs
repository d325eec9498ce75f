using UnityEngine;
using System.Collections;

public class TextWrapUtil : MonoBehaviour {
    private static string result = string.Empty;
    private static string[] words;
    private static ArrayList wordsList;
    private static Rect TextSize;
    private static int numberOfLines = 1; //keeps track of how many lines we've got

    public static string FormatString(string text, float length, GUIStyle rec) {
        string[] words = text.Split(" "[0]);
        result = string.Empty;

        for (int i = 0; i < words.Length; ++i) {
            string curr = words[i].Trim();
            if (i == 0) {
                result = words[0];
            }
            if (i > 0) {
                result += " " + curr;
            }
            // Only the last line is measured. A single word wider than length is still moved whole
            // onto its own line, never split; a first word has no line before it to leave.
            if (i > 0 && rec.CalcSize(new GUIContent(result.Substring(result.LastIndexOf('\n') + 1))).x > length) {
                // Removes the word but keeps the preceding space before the newline.
                result = result.Substring(0, result.Length - curr.Length);
                result = result + "\n" + curr;
                numberOfLines++;
            }
        }
        return result;
    }

}
