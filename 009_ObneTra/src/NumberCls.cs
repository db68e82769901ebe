/*
 * Spells a decimal amount as unspaced lowercase Romanian words. cifretolitere splits the amount
 * into an integer part and a two-digit fraction, and cuts the integer part into thousand-groups.
 * Each group is phrased by InLitere, which recurses on its hundreds, tens and units with a
 * gender/form flag. For example, 2001234.56 with ConvertBani gives
 * "douamilioaneomiedouasutetreizecisipatru", then vfu.ExchangeId, then "sicincizecisisase%". Both
 * methods log any exception through mylog and return "" instead of throwing.
 */
using System;

namespace ObneTra
{
    public class NumberCls
    {
        /// <summary>
        /// mylog is created by the constructor; vfu is only read to append its ExchangeId after the
        /// integer words.
        /// </summary>
        vflog mylog;
        VFUtils vfu;
        public NumberCls(VFUtils vfu)
        {
            this.vfu = vfu;
            // initializeaza jurnalul
            mylog = new vflog();
        }
        /// <summary>
        /// ConvertBani chooses whether a non-zero fraction is written in words or as digits.
        /// </summary>
        public string cifretolitere(decimal P_SUMA, bool ConvertBani)
        {
            try
            {
                string rezultat = "";
                // Only a leading "-" marks the sign; the absolute value is spelled after it.
                if (P_SUMA < 0)
                {
                    rezultat = "-";
                    P_SUMA = -P_SUMA;
                }

                long E;
                int G;
                string ST;
                // Rounds to cents before formatting, so the text after '.' holds at most two
                // digits.
                P_SUMA = decimal.Round(P_SUMA, 2, MidpointRounding.AwayFromZero);
                string X = P_SUMA.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string[] Y = X.Split('.');
                E = long.Parse(Y[0].ToString());
                if (Y.Length >= 2)
                {
                    string string_to_parse = Y[1];
                    // A single fractional digit is tenths, so "5" becomes "50" and 1.5 yields G =
                    // 50, not 5.
                    if (string_to_parse.Length == 1)
                        string_to_parse += "0";
                    G = int.Parse(string_to_parse);
                }
                else G = 0;

                ST = E.ToString().Trim();
                int l2 = ST.Length;
                string aux = "";
                // Left-pads the integer part to 12 digits so that the loop reads fixed billion,
                // million, thousand and unit groups.
                for (int j = 0; j < 12 - l2; j++)
                    aux = aux + "0";
                ST = aux + ST;
                for (int i = 1; i <= 12; i = i + 3)
                {
                    string S = ST.Substring(i - 1, 3).Trim();
                    if (int.Parse(S) > 0)
                    {
                        if (i == 1)
                        {
                            // A group equal to 1 takes the singular noun with a masculine "un"
                            // ("unmiliard", "unmilion"); larger groups use the feminine form and
                            // the plural.
                            if (int.Parse(S) > 1)
                            {
                                rezultat += InLitere(int.Parse(S), "F");
                                rezultat += "miliarde";
                            }
                            else
                            {
                                rezultat += InLitere(int.Parse(S), "M1");
                                rezultat += "miliard";
                            }
                        }

                        else if (i == 4)
                        {
                            if (int.Parse(S) > 1)
                            {
                                rezultat += InLitere(int.Parse(S), "F");
                                rezultat += "milioane";
                            }
                            else
                            {
                                rezultat += InLitere(int.Parse(S), "M1");
                                rezultat += "milion";
                            }
                        }

                        else if (i == 7)
                        {
                            if (int.Parse(S) > 1)
                            {
                                rezultat += InLitere(int.Parse(S), "F");
                                rezultat += "mii";
                            }
                            else
                            {
                                // The thousands group equal to 1 uses "F1", giving "omie".
                                rezultat += InLitere(int.Parse(S), "F1");
                                rezultat += "mie";
                            }
                        }
                        else
                            rezultat += InLitere(int.Parse(S), "M");
                    }
                    else if (i == 10 && int.Parse(S) == 0)
                        rezultat += InLitere(int.Parse(S), "M");
                }
                // A zero integer part leaves the result empty, since the units group adds
                // InLitere(0, "M") = "".
                if (rezultat == "")
                {
                    rezultat = "Zero ";
                }
                rezultat += vfu.ExchangeId;
                // Cents are appended only when non-zero, so 12.00 ends right after ExchangeId.
                if (G != 0)
                {
                    if (ConvertBani)
                    {
                        rezultat += "si" + InLitere(G, "M") + "%";
                    }
                    else
                    {
                        rezultat += "si" + G.ToString() + "%";
                    }
                }
                return rezultat;
            }
            catch (Exception err)
            {
                // Any failure here, including from InLitere or vfu, yields an empty string rather
                // than a partial phrase.
                mylog.LogMessage("NumberCls::Cifre2litere" + err.ToString());
                return "";
            }
        }
        /// <summary>
        /// F selects the form: "F" feminine ("doua"), "F1" gives "o", "F2" is the tens prefix
        /// ("sai", "doua"), "M" gives "unu"/"doi", and "M1" gives "un". Values from 0 to 19 come
        /// from the table; 20 to 999 are built recursively.
        /// </summary>
        public string InLitere(int P_INL, string F)
        {
            string S = "";
            try
            {
                if (P_INL <= 19)
                {
                    if (P_INL == 19) S = "nouasprezece";
                    if (P_INL == 18) S = "optsprezece";
                    if (P_INL == 17) S = "saptesprezece";
                    if (P_INL == 16) S = "saisprezece";
                    if (P_INL == 15) S = "cincisprezece";
                    if (P_INL == 14) S = "paisprezece";
                    if (P_INL == 13) S = "treisprezece";
                    if (P_INL == 12) S = "doisprezece";
                    if (P_INL == 11) S = "unsprezece";
                    if (P_INL == 10) S = "zece";
                    if (P_INL == 9) S = "noua";
                    if (P_INL == 8) S = "opt";
                    if (P_INL == 7) S = "sapte";
                    if (P_INL == 6)
                    {
                        if (F == "F2")
                            S = "sai";
                        else
                            S = "sase";
                    }

                    if (P_INL == 5) S = "cinci";
                    if (P_INL == 4) S = "patru";
                    if (P_INL == 3) S = "trei";
                    if (P_INL == 2)
                    {
                        if (F == "F" || F == "F2")
                            S = "doua";
                        else
                            S = "doi";
                    }
                    if (P_INL == 1)
                    {
                        if (F == "F1") S = "o";
                        if (F == "F") S = "unu";
                        if (F == "M") S = "unu";
                        if (F == "M1") S = "un";
                    }
                    // Zero with "M" is written as ""; with any other flag S also stays "", so a
                    // zero remainder after hundreds adds nothing.
                    if (P_INL == 0)
                        if (F == "M") S = "";
                }
                else
                {
                    string C = P_INL.ToString();
                    // For 305, the hundreds digit 3 gives "treisute", and the remainder "05" is
                    // parsed to 5 and looked up in the table, giving "treisutecinci"; a hundreds
                    // digit of 1 is always "unasuta".
                    if (C.Length == 3)
                    {
                        int X = int.Parse(C.Substring(0, 1));
                        if (X > 1)
                            S += InLitere(X, "F") + "sute";
                        else
                            S += "unasuta";
                        S += InLitere(int.Parse(C.Substring(1, 2)), "F");
                    }
                    if (C.Length == 2)
                    {
                        int X = int.Parse(C.Substring(0, 1));
                        // Tens use "F2", so 60 gives "saizeci" and 20 gives "douazeci". A non-zero
                        // unit is joined with "si" in masculine form, so 21 gives "douazecisiunu".
                        S = S + InLitere(X, "F2") + "zeci";
                        X = int.Parse(C.Substring(1, 1));
                        if (X != 0)
                            S = S + "si" + InLitere(X, "M");
                    }
                }
            }
            catch (Exception err)
            {
                mylog.LogMessage("NumberCls::InLitere" + err.ToString());
                return "";
            }
            return S;
        }
    }
}
