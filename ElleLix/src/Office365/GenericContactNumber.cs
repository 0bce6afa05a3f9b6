/*
 * Holds one phone number as two strings, the number as displayed and a free-text label for its
 * kind, both empty until set.
 */
using System;

namespace ElleLix.Office365
{
    public class GenericContactNumber
    {
        String displayNumber = "";

        public String DisplayNumber
        {
            get { return displayNumber; }
            set { displayNumber = value; }
        }

        String numberType = "";

        public String NumberType
        {
            get { return numberType; }
            set { numberType = value; }
        }
    }
}
