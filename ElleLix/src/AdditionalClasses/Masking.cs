/*
 * Expands one phone number into the spellings it may take in a CRM. These are the trimmed input,
 * its counterpart with the other international prefix, and its trailing digits rendered through
 * each mask format. Masked results are added only when not already in the list. Entries keep the
 * order in which they were produced.
 */
namespace ElleLix.AdditionalClasses
{
    using LogApp;
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;

    public class Masking
    {
        public static ArrayList Get_AllFormatedNumbers(string PhoneNumber, ArrayList CRM_MaskFormatsList)
        {
            ArrayList AllFormatedNumbers = new ArrayList();

            try
            {
                // Works on a copy so the default masks added below never grow the caller's list.
                ArrayList MaskFormatsList = new ArrayList(CRM_MaskFormatsList);

                // A null or blank number yields an empty list without using the masks.
                string Incoming_PhoneNumber = (PhoneNumber ?? string.Empty).Trim();

                if (Incoming_PhoneNumber != null && Incoming_PhoneNumber.Trim() != string.Empty)
                {
                    AllFormatedNumbers.Add(Incoming_PhoneNumber);

                    // A leading + becomes 00 and a leading 00 becomes +. TrimStart with the
                    // characters of "00" strips every leading zero, so "00044 20" becomes "+44
                    // 20".
                    if (Incoming_PhoneNumber.StartsWith("00") || Incoming_PhoneNumber.StartsWith("+"))
                    {
                        string Incoming_PhoneNumber2 = Incoming_PhoneNumber;

                        if (Incoming_PhoneNumber.StartsWith("+"))
                        {
                            Incoming_PhoneNumber2 = Incoming_PhoneNumber2.TrimStart('+');
                            Incoming_PhoneNumber2 = "00" + Incoming_PhoneNumber2;
                        }
                        else
                        {
                            Incoming_PhoneNumber2 = Incoming_PhoneNumber2.TrimStart("00".ToCharArray());
                            Incoming_PhoneNumber2 = "+" + Incoming_PhoneNumber2;
                        }
                        AllFormatedNumbers.Add(Incoming_PhoneNumber2);
                    }

                    // From here only digits count, e.g. "+61 2 1234 5678" becomes "61212345678".
                    Incoming_PhoneNumber = Regex.Replace(Incoming_PhoneNumber, @"[^0-9]", "");

                    // The two all-zero masks are added only when the eight-zero one is absent. A
                    // list that already holds only the nine-zero mask gets it twice, and the
                    // duplicate check below absorbs the repeat.
                    if (!MaskFormatsList.Contains("00000000"))
                    {
                        MaskFormatsList.Add("000000000");
                        MaskFormatsList.Add("00000000");
                    }


                    foreach (string FormatedValue in MaskFormatsList)
                    {
                        string MaskFormat = FormatedValue;
                        string TempPhoneNumber = Incoming_PhoneNumber;
                        // The digit count is the number of '#' placeholders. "(0#) #### ####" has
                        // 9, so "61212345678" keeps its last 9 digits, "212345678"; a shorter
                        // number is used whole.
                        int MaskDigitValue = FormatedValue.Split('#').Length - 1;

                        // For NSW Masking Purpose
                        if (FormatedValue.StartsWith("00000000"))
                        {
                            // Masks starting with eight zeros count '0' instead, so "00000000"
                            // keeps 8 digits.
                            MaskDigitValue = FormatedValue.Split('0').Length - 1;
                        }

                        if (TempPhoneNumber.Length >= MaskDigitValue)
                        {
                            TempPhoneNumber = TempPhoneNumber.Substring(TempPhoneNumber.Length - MaskDigitValue);
                        }

                        if (!FormatedValue.StartsWith("00000000"))
                        {
                            // Each '0' in a '#' mask is escaped to a literal, so "(0#) #### ####"
                            // prints 212345678 as "(02) 1234 5678". The all-zero masks keep 0 as a
                            // padding placeholder, so leading zeros of the kept digits survive.
                            MaskFormat = FormatedValue.Replace("0", "\\0");
                        }
                        // Input with no digits, such as "****", makes Parse throw and ends in the
                        // catch.
                        long number = long.Parse(TempPhoneNumber);

                        TempPhoneNumber = string.Format("{0:" + MaskFormat + "}", number);

                        if (!AllFormatedNumbers.Contains(TempPhoneNumber))
                        {
                            AllFormatedNumbers.Add(TempPhoneNumber);
                        }
                    }
                }
                return AllFormatedNumbers;
            }
            catch (Exception ex)
            {
                // The error is logged unless the input is one of the two values checked here. The
                // warning with the input is logged every time, and the list built so far is
                // returned.
                if (PhoneNumber.Trim() != "****" && PhoneNumber.Trim() != "Not Known")
                {
                    Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
                }
                Log4Net.WriteLog("Error & Incoming Phone Number: [ " + PhoneNumber.Trim() + " ]", LogApp.LogType.ErrorLevel.WARN);
                return AllFormatedNumbers;
            }
        }
    }
}
