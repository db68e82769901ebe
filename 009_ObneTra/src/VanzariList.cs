/*
 * Holds records as plain data: a wrapper class carries a list of row objects, and each row exposes
 * only public string properties, with no logic or validation.
 */
using System.Collections.Generic;

namespace ObneTra
{
    public class VanzariList
    {
        /// <summary>
        /// The list has no initial value, so it stays null until assigned and callers must check
        /// before iterating.
        /// </summary>
        public IList<Vanzari> vrap { get; set; }
    }

    /// <summary>
    /// Every property is a string, so any value used as a number or date must be parsed by the
    /// caller first.
    /// </summary>
    public class Vanzari
    {
        public string id { get; set; }
        public string DOCTYPE { get; set; }
        public string DOCSERIA { get; set; }
        public string DOCNR { get; set; }
        public string DOCDATA { get; set; }
        public string IDM { get; set; }
        public string PROD_ID { get; set; }
        public string BARCODE { get; set; }
        public string NUME { get; set; }
        public string CATEGORIE_ID { get; set; }
        public string CATEGORIE_NUME { get; set; }
        public string UM_NAME { get; set; }
        public string TVA_VAL { get; set; }
        public string BRUT { get; set; }
        public string VALINV { get; set; }
        public string PRODTYPE { get; set; }
        public string GESTIUNEID { get; set; }
        public string GESTIUNE_NUME { get; set; }
        public string CANT { get; set; }
        public string POSNR { get; set; }
        public string DISC_SUT { get; set; }
        public string DISC_VAL { get; set; }
        public string FARA_DISC { get; set; }

    }
}
