/*
 * Turns an XNA Keys value plus the shift state into the character that key types, for text entry.
 * Letters and space are derived from the key's numeric value. Other keys come from a dictionary of
 * unshifted and shifted characters, filled once by the static constructor before first use.
 * TryGetChar returns false for keys with no entry, and for shifted keys whose entry has no shifted
 * character.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

public static class KeyCharMapper
{
    /// <summary>
    /// Characters for one key; ShiftedChar is null when the key types nothing with shift.
    /// </summary>
    private sealed class KeyCharEntry
    {
        public char BaseChar;
        public char? ShiftedChar;

        public KeyCharEntry(char baseChar, char? shiftedChar)
        {
            this.BaseChar = baseChar;
            this.ShiftedChar = shiftedChar;
        }
    }

    private static Dictionary<Keys, KeyCharEntry> keyDict;

    static KeyCharMapper()
    {
        keyDict = new Dictionary<Keys, KeyCharEntry>();
        InitializeKeys();
    }

    public static bool TryGetChar(Keys key, bool shift, out char result)
    {
        bool ret = false;
        // result stays ' ' whenever the method returns false.
        result = ' ';

        // Keys.A to Keys.Z carry the codes of 'A' to 'Z', and Keys.Space that of ' ', so a cast
        // gives the character: Keys.Q casts to 'Q', and without shift ToLower gives 'q'.
        if ((Keys.A <= key && key <= Keys.Z) || key == Keys.Space)
        {
            result = shift ? (char)key : Char.ToLower((char)key);
            ret = true;
        }
        else
        {
            KeyCharEntry entry;
            if (keyDict.TryGetValue(key, out entry))
            {
                if (!shift)
                {
                    result = entry.BaseChar;
                    ret = true;
                }
                else if (entry.ShiftedChar.HasValue) //We ignore keys that don't have a shift key
                {
                    result = entry.ShiftedChar.Value;
                    ret = true;
                }
            }
        }
        return ret;
    }

    private static void InitializeKeys()
    {
        // Each string is the unshifted character followed by the shifted one; "1!" gives '1', or
        // '!' with shift.
        AddKeyDef(Keys.OemTilde, "`~");
        AddKeyDef(Keys.D1, "1!");
        AddKeyDef(Keys.D2, "2@");
        AddKeyDef(Keys.D3, "3#");
        AddKeyDef(Keys.D4, "4$");
        AddKeyDef(Keys.D5, "5%");
        AddKeyDef(Keys.D6, "6^");
        AddKeyDef(Keys.D7, "7&");
        AddKeyDef(Keys.D8, "8*");
        AddKeyDef(Keys.D9, "9(");
        AddKeyDef(Keys.D0, "0)");
        AddKeyDef(Keys.OemMinus, "-_");
        AddKeyDef(Keys.OemPlus, "=+");
        AddKeyDef(Keys.OemOpenBrackets, "[{");
        AddKeyDef(Keys.OemCloseBrackets, "]}");
        AddKeyDef(Keys.OemPipe, "\\|");
        AddKeyDef(Keys.OemSemicolon, ";:");
        AddKeyDef(Keys.OemQuotes, "\'\"");
        AddKeyDef(Keys.OemComma, ",<");
        AddKeyDef(Keys.OemPeriod, ".>");
        AddKeyDef(Keys.OemQuestion, "/?");

        // Keypad keys carry one character only, so TryGetChar returns false for them while shift
        // is held.
        AddKeyDef(Keys.NumPad1, "1"); 
        AddKeyDef(Keys.NumPad2, "2");
        AddKeyDef(Keys.NumPad3, "3");
        AddKeyDef(Keys.NumPad4, "4");
        AddKeyDef(Keys.NumPad5, "5");
        AddKeyDef(Keys.NumPad6, "6");
        AddKeyDef(Keys.NumPad7, "7");
        AddKeyDef(Keys.NumPad8, "8");
        AddKeyDef(Keys.NumPad9, "9");

        AddKeyDef(Keys.NumPad0, "0");
        AddKeyDef(Keys.Add, "+");
        AddKeyDef(Keys.Decimal, ".");
        AddKeyDef(Keys.Divide, "/");
        AddKeyDef(Keys.Multiply, "*");
        AddKeyDef(Keys.Subtract, "-");
    }

    /// <summary>
    /// chars must hold at least one character. Any characters after the second are ignored. Adding the
    /// same key twice throws, because Dictionary.Add refuses duplicates.
    /// </summary>
    private static void AddKeyDef(Keys key, string chars)
    {
        char normalKey = chars[0];
        char? shiftKey = null;
        if (chars.Length > 1)
            shiftKey = chars[1];
        keyDict.Add(key, new KeyCharEntry(normalKey, shiftKey));
    }
}
