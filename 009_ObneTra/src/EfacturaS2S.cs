/*
 * Builds a UBL 2.1 invoice object for one stored invoice by reading the Firebird database and
 * mapping the rows onto UblSharp types. ExportFactura runs four queries in order: the invoice
 * header, the issuing company's own data, the customer whose id the header gives, and the
 * invoice's product lines. Values from the earlier queries shape the later ones: the customer id
 * drives the customer query, and the currency code is applied to every amount. While it walks the
 * lines, the method adds up VAT per rate and per zero-rate category, then turns those sums into
 * tax subtotals. Missing-data messages are appended to the public errors field, and the finished
 * InvoiceType is returned without being serialized here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace ObneTra
{
    /// <summary>
    /// Holds an open database connection and a VFUtils helper, and is used by calling ExportFactura
    /// once for each invoice to convert.
    /// </summary>
    class EfacturaS2S
    {
        /// <summary>
        /// Shared by every query in ExportFactura; ExecuteReader needs this connection to be open
        /// already.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        /// <summary>
        /// Text of missing-data messages, one per line ending in a newline; ExportFactura appends
        /// to it and never clears it, so messages pile up across calls on the same instance unless
        /// the caller resets it.
        /// </summary>
        public String errors = "";


        /// <summary>
        /// Stores the caller's connection and helper without opening, checking or copying them; the
        /// caller keeps ownership of both.
        /// </summary>
        public EfacturaS2S(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;            
            this.vfu = vfu;

            mylog = new vflog();
        }

        /// <summary>
        /// Reads invoice facturaId and returns a populated InvoiceType, or one built from default
        /// values if no header row has that ID. The header row sets the customer id, the dates, the
        /// header totals and the note. MYFIRMA_DATA row 0 fills in the supplier, DISTRIBUITORI
        /// fills in the customer and the delivery location, and FACTURI_PROD provides one
        /// InvoiceLine per row along with the VAT sums. After the lines are built, the line total,
        /// the tax total and, when the difference is small, the document totals are recomputed from
        /// the lines.
        /// </summary>
        public InvoiceType ExportFactura(Int32 facturaId)
        {
            // The invoice ID is built from this prefix and in_numar_aviz below, not from the
            // NR_AVIZ column.
            String in_tip_doc = "ZZZ";
            Int32 in_numar_aviz = 108;
            DateTime in_data_emisiunii = DateTime.Now;
            DateTime in_data_scadenta = DateTime.Now;
            // Taken at declaration, before the header is read, so the tax point date holds the
            // time of the call and not the stored issue date.
            DateTime in_taxpoint_date = in_data_emisiunii;
            String in_notes = "nota subsol factura";
            Int32 in_id_exchange_local = 1;
            String in_moneda_factura = "RON";
            String in_vf_cif = "";
            String vf_vuic = "";
            String vf_id = "";
            String vf_regcom = "";
            String vf_nume = "";
            String vf_strada = "";
            String vf_numar = "";
            String vf_bloc = "";
            String vf_scara = "";
            String vf_apartament = "";
            String vf_adresa1 = "";
            String vf_localitate = "";
            String in_vf_tara = "RO";
            String vf_cod_postal = "";
            String vf_telefon = "";
            String vf_email = "";
            String vf_banca = "";
            // Stays 0 when the header is missing or BENEFICIAR is NULL, and the customer query
            // then looks for DISTRIBUITORI ID 0.
            Int32 in_idclient = 0;
            String in_cl_id = "";
            String in_cl_denumire="";
            String in_cl_cif = "";
            String in_cl_strada = "";
            String in_cl_numar = "";
            String in_cl_bloc = "";
            String in_cl_scara = "";
            String in_cl_apartament = "";            
            String in_cl_adresa1 = "";
            String in_cl_localitate = "";
            String in_cl_cod_postal = "";
            Int32 in_cl_judet_id = 0;
            String in_cl_judet = "";
            String in_cl_tara = "RO";
            String in_benef_email = "";
            String in_benef_tel = "";
            DateTime asc_in_data_livrare = DateTime.Now;
            String asc_in_id_livrare = "";
            String asc_in_adresa_livrare = "";
            String asc_in_adresa2_livrare = "";
            String asc_in_localitate_livrare = "";
            String asc_in_codpostal_livrare = "";
            String asc_in_judet_livrare = "";
            String asc_in_tara_livrare = "RO";
            String asc_in_codplata = "31";
            String in_cont_iban = "";
            String in_frm_iban = "";
            // These three start from the header columns and are partly overwritten later: tvaTotal
            // always takes the sum of line VAT, and the other two are replaced when the rounding
            // check near the end fires.
            Decimal valoareCuTVA = 0;
            Decimal tvaTotal = 0;
            Decimal valoareFaraTVA = 0;
            Decimal valoareLinii = 0;



            // Per-rate totals: the TVA_Val variables collect VAT amounts and the TVA_Bdif
            // variables collect the taxable base for the 19, 9 and 5 percent rates.
            Decimal TVA_Val19 = 0;
            Decimal TVA_Bdif19 = 0;

            Decimal TVA_Val09 = 0;
            Decimal TVA_Bdif09 = 0;

            Decimal TVA_Val05 = 0;
            Decimal TVA_Bdif05 = 0;

            // Taxable bases for zero-percent lines, one per category: E (name contains NP), AE
            // (TI) and Z (FT).
            Decimal TVA_Val00_NS = 0;
            Decimal TVA_Val00_AE = 0;
            Decimal TVA_Val00_Z = 0;




            // The invoice id is concatenated into the SQL text, so it comes in as an integer and
            // is not sent as a parameter.
            IDbCommand cmd = vfdbcon.CreateCommand();
            cmd.CommandText = "SELECT NR_AVIZ, BENEFICIAR, ANGAJAT, DELEGAT, DATA_EMITERII,DATA_PLATII, VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,NOTA,TIP_PLATA,EXCHANGE_ID FROM FACTURI WHERE ID=" + facturaId;
            IDataReader r = cmd.ExecuteReader();
            if (r.Read())
            {
                // NR_AVIZ, ANGAJAT, DELEGAT and TIP_PLATA are read only to move the reader's
                // column access along; their values are not kept.
                if (!r.IsDBNull(0)) { r.GetString(0); }

                if (!r.IsDBNull(1)) { in_idclient = r.GetInt32(1); }
                // Prefixing with C gives the customer party identifier, for example client 42
                // becomes "C42"; the same string is later used as the delivery location ID and the
                // payee ID.
                in_cl_id = "C" + in_idclient.ToString();

                if (!r.IsDBNull(2)) { r.GetInt32(2); }
                if (!r.IsDBNull(3)) { r.GetInt32(3); }

                // A NULL date leaves DateTime.Now in place, so the issue and due dates then fall
                // on the day of the call.
                if (!r.IsDBNull(4)) { in_data_emisiunii = r.GetDateTime(4); }
                if (!r.IsDBNull(5)) { in_data_scadenta = r.GetDateTime(5); }

                if (!r.IsDBNull(6)) { valoareFaraTVA = r.GetDecimal(6); }
                if (!r.IsDBNull(7)) { tvaTotal = r.GetDecimal(7); }
                if (!r.IsDBNull(8)) { valoareCuTVA = r.GetDecimal(8); }

                if (!r.IsDBNull(9)) { in_notes = r.GetString(9); }
                
                if (!r.IsDBNull(10)) { r.GetInt32(10); }

                // The payment means code is fixed to "31" whatever TIP_PLATA holds.
                asc_in_codplata = "31";
                if (!r.IsDBNull(11)) { in_id_exchange_local = r.GetInt32(11); }

                

                // The currency code stays "RON" on both paths, because no other branch assigns a
                // different code.
                if (in_id_exchange_local == vfu.exchange_local_id) { in_moneda_factura = "RON"; }
            }
            r.Close();
            r.Dispose();
            cmd.Dispose();

            
            // The supplier name comes from the helper and not from MYFIRMA_DATA, and it is used as
            // both the party name and the registration name.
            vf_nume = vfu.NumeFirma;            

            cmd = vfdbcon.CreateCommand();
            // The company's own data is kept in the single row with ID 0; if that row is missing,
            // every supplier field keeps its empty default and no error is recorded.
            cmd.CommandText = "SELECT CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE,CODPOSTAL, JUDET, TEL, EMAIL, IBAN,BANCA FROM MYFIRMA_DATA WHERE ID=0";
            r = cmd.ExecuteReader();
            if (r.Read())
            {
                if (!r.IsDBNull(0)) { vf_vuic = r.GetString(0); }
                // The supplier identifier is V followed by the CUI column, for example CUI "123"
                // gives "V123"; a NULL CUI gives just "V".
                vf_id = "V"+vf_vuic;

                if (!r.IsDBNull(1)) { vf_regcom = r.GetString(1); }
                // A registration number shorter than three characters, including an empty one,
                // counts as missing.
                if (vf_regcom.Length < 3) { errors += "Lipsa Reg.Com. furnizor\n"; }

                if (!r.IsDBNull(2)) { in_vf_cif = r.GetString(2); }
                // The tax id is upper-cased and trimmed, and gets an RO prefix when it is longer
                // than two characters and lacks one, so " 12345678" becomes "RO12345678". Anything
                // of two characters or fewer, such as "RO" alone, is left as it is and reported as
                // missing.
                in_vf_cif = in_vf_cif.ToUpper().Trim();
                if(in_vf_cif.Length>2)
                if (in_vf_cif.Substring(0,2) != "RO")  { in_vf_cif = "RO"+ in_vf_cif; }                
                if (in_vf_cif.Length < 3) { errors += "Lipsa CIF furnizor\n"; }

                if (!r.IsDBNull(3)) { vf_strada = r.GetString(3); }
                // An empty street is swapped for "--", so StreetName in the supplier address is
                // never blank when the row exists.
                if (vf_strada == "") vf_strada = "--";

                if (!r.IsDBNull(4)) { vf_numar = r.GetString(4); }
                if (!r.IsDBNull(5)) { vf_bloc = r.GetString(5); }
                if (!r.IsDBNull(6)) { vf_scara = r.GetString(6); }
                if (!r.IsDBNull(7)) { vf_apartament = r.GetString(7); }

                // The house number, block, staircase and flat parts are joined with no separator;
                // number "5" with block "A" gives "Nr.5Bloc A".
                if (vf_numar.Length > 0)
                    vf_adresa1 += "Nr." + vf_numar;

                if (vf_bloc.Length > 0)
                    vf_adresa1 += "Bloc " + vf_bloc;

                if (vf_scara.Length > 0)
                    vf_adresa1 += "Sc." + vf_scara;

                if (vf_apartament.Length > 0)
                    vf_adresa1 += "Ap." + vf_apartament;

                if (!r.IsDBNull(8)) { vf_localitate = r.GetString(8); }
                if (!r.IsDBNull(9)) { vf_cod_postal = r.GetString(9); }

                // The JUDET column is read but not used for the supplier, whose address carries no
                // county (CountrySubentity).
                if (!r.IsDBNull(10)) { r.GetInt32(10); }              
               if (!r.IsDBNull(11)) { vf_telefon = r.GetString(11); }
                if (!r.IsDBNull(12)) { vf_email = r.GetString(12); }

                // The supplier IBAN becomes the payee financial account under PaymentMeans, and
                // the bank name becomes the payment terms note.
                if (!r.IsDBNull(13)) { in_cont_iban  = r.GetString(13); }
                if (!r.IsDBNull(14)) { vf_banca = r.GetString(14); }

            }
            r.Close();
            r.Dispose();
            cmd.Dispose();

            
            cmd = vfdbcon.CreateCommand();
            // Runs after the header query because it needs in_idclient; when no row matches, the
            // customer, delivery and contact fields all stay empty.
            cmd.CommandText = "SELECT NUMEFIRMA,CIF,REGCOM, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE,CODPOSTAL, JUDET,TEL,EMAIL FROM DISTRIBUITORI WHERE ID=" + in_idclient;
            r = cmd.ExecuteReader();
            if (r.Read())
            {
                if (!r.IsDBNull(0)) { in_cl_denumire = r.GetString(0); }
                if (!r.IsDBNull(1)) { in_cl_cif = r.GetString(1); }
                in_cl_cif = in_cl_cif.ToUpper().Trim();
                if (in_cl_cif.Length > 2)
                    if (in_cl_cif.Substring(0, 2) != "RO") { in_cl_cif = "RO" + in_cl_cif; }
                if (in_cl_cif.Length < 3) { errors += "Lipsa CIF beneficiar\n"; }
                // Despite its name, in_frm_iban holds the customer's REGCOM column; it becomes the
                // customer's legal-entity CompanyID and the payee's CompanyID.
                if (!r.IsDBNull(2)) { in_frm_iban = r.GetString(2); }
                if(in_frm_iban.Length<3) { errors += "Lipsa Reg.Com. beneficiar\n"; }


                if (!r.IsDBNull(3)) { in_cl_strada = r.GetString(3); }
                if (!r.IsDBNull(4)) { in_cl_numar = r.GetString(4); }
                if (!r.IsDBNull(5)) { in_cl_bloc = r.GetString(5); }
                if (!r.IsDBNull(6)) { in_cl_scara = r.GetString(6); }
                if (!r.IsDBNull(7)) { in_cl_apartament = r.GetString(7); }

                // The customer address parts are appended to in_cl_adresa1, which starts empty.
                if (in_cl_numar.Length > 0)
                    in_cl_adresa1 += "Nr." + in_cl_numar;

                if (in_cl_bloc.Length > 0)
                    in_cl_adresa1 += "Bloc " + in_cl_bloc;

                if (in_cl_scara.Length > 0)
                    in_cl_adresa1 += "Sc." + in_cl_scara;

                if (in_cl_apartament.Length > 0)
                    in_cl_adresa1 += "Ap." + in_cl_apartament;

                if (!r.IsDBNull(8)) { in_cl_localitate = r.GetString(8); }
                if (!r.IsDBNull(9)) { in_cl_cod_postal = r.GetString(9); }                                            

                if (!r.IsDBNull(10)) { in_cl_judet_id = r.GetInt32(10); }
                // The county becomes "RO-" followed by whatever vfu.GetNumeJudetCargus returns for
                // the county id, and it fills CountrySubentity for both the customer and the
                // delivery address.
                in_cl_judet = "RO-" + vfu.GetNumeJudetCargus(in_cl_judet_id);

                if (!r.IsDBNull(11)) { in_benef_tel = r.GetString(11); }
                if (!r.IsDBNull(12)) { in_benef_email = r.GetString(12); }

                // The invoice holds no delivery address of its own, so the delivery location is
                // the customer's: its id and its address.
                asc_in_id_livrare = in_cl_id;
                asc_in_adresa_livrare = in_cl_strada;
                asc_in_adresa2_livrare = in_cl_adresa1;
                asc_in_localitate_livrare = in_cl_localitate;
                asc_in_codpostal_livrare = in_cl_cod_postal;
                asc_in_judet_livrare = in_cl_judet;

            }
            r.Close();
            r.Dispose();
            cmd.Dispose();


            // With the values fixed above, the invoice ID is always "ZZZ108", whatever facturaId
            // is.
            String idFactura = in_tip_doc + in_numar_aviz;

            // The initializer fills the header, the parties, delivery, payment and the header
            // totals. TaxTotal starts as a single entry with an empty amount and an empty subtotal
            // list, and InvoiceLine starts empty; the code below fills them and relies on
            // TaxTotal[0] being there.
            UblSharp.InvoiceType in_invoice = new InvoiceType
            {
                UBLVersionID = "2.1",
                ID = idFactura,
                IssueDate = in_data_emisiunii.ToString("yyyy-MM-dd"),
                DueDate = in_data_scadenta.ToString("yyyy-MM-dd"),
                InvoiceTypeCode = new CodeType { Value = "380" },

                TaxPointDate = in_taxpoint_date.ToString("yyyy-MM-dd"),
                DocumentCurrencyCode = new CodeType { Value = in_moneda_factura },
                AccountingCost = new TextType { Value = "Project cost code 123" },


                AccountingSupplierParty = new SupplierPartyType
                {
                    Party = new PartyType
                    {
                        PartyIdentification = new List<PartyIdentificationType> { new PartyIdentificationType {ID = new IdentifierType { Value = vf_id } } },
                        PartyName = new List<PartyNameType> { new PartyNameType { Name = vf_nume } },

                        PostalAddress = new AddressType
                        {
                            StreetName = vf_strada,
                            AdditionalStreetName = vf_adresa1,
                            CityName = vf_localitate,
                            PostalZone = vf_cod_postal,
                            Country = new CountryType
                            {
                                IdentificationCode = new CodeType { Value = in_vf_tara }
                            }
                        }, //postal

                        PartyTaxScheme = new List<PartyTaxSchemeType> { new PartyTaxSchemeType
                        {
                        // The supplier's VAT registration uses the RO-prefixed tax id prepared
                        // above.
                        CompanyID = new  IdentifierType { Value = in_vf_cif },
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new  IdentifierType { Value = "VAT" }
                        }
                        }},

                        PartyLegalEntity = new List<PartyLegalEntityType> { new PartyLegalEntityType
                        {
                            RegistrationName = vf_nume,
                            CompanyID = new IdentifierType { Value = vf_regcom }
                        }}
                    }
                },

                AccountingCustomerParty = new CustomerPartyType
                {
                    Party = new PartyType
                    {
                        PartyIdentification = new List<PartyIdentificationType>
                                 {
                                     new PartyIdentificationType
                                     {
                                         ID = new IdentifierType { Value = in_cl_id }
                                     }
                                 },
                       
                        PartyName = new List<PartyNameType> { new PartyNameType { Name = in_cl_denumire } },

                        PostalAddress = new AddressType
                        {
                            StreetName = in_cl_strada,
                            AdditionalStreetName = in_cl_adresa1,
                            CityName = in_cl_localitate,
                            PostalZone = in_cl_cod_postal,
                            CountrySubentity = in_cl_judet,
                            Country = new CountryType { IdentificationCode = new CodeType { Value = in_cl_tara } }
                        }, //postal

                        PartyTaxScheme = new List<PartyTaxSchemeType> { new PartyTaxSchemeType {
                        CompanyID = new  IdentifierType { Value = in_cl_cif},
                        TaxScheme = new TaxSchemeType {
                            ID = new  IdentifierType { Value = "VAT"} } } },

                        PartyLegalEntity = new List<PartyLegalEntityType> { new PartyLegalEntityType {
                        // The customer's registration name repeats the company name read from
                        // NUMEFIRMA.
                        RegistrationName = in_cl_denumire,
                        CompanyID = new IdentifierType { Value = in_frm_iban }
                    }}
                    }
                },

                PayeeParty = new PartyType
                {
                    PartyIdentification = new List<PartyIdentificationType> { new PartyIdentificationType { ID = new IdentifierType { Value = in_cl_id } } },
                    PartyName = new List<PartyNameType> { new PartyNameType { Name = in_cl_denumire } },
                    PartyLegalEntity = new List<PartyLegalEntityType> { new PartyLegalEntityType {  CompanyID = new IdentifierType { Value = in_frm_iban } } }
                },


                Delivery = new List<DeliveryType>
                 {
                     new DeliveryType
                     {
                         ActualDeliveryDate = asc_in_data_livrare.ToString("yyyy-MM-dd"),
                         DeliveryLocation = new LocationType
                         {
                             ID = new IdentifierType { Value = asc_in_id_livrare },
                             Address = new AddressType
                             {
                                 StreetName = asc_in_adresa_livrare,
                                 AdditionalStreetName = asc_in_adresa2_livrare,
                                 CityName = asc_in_localitate_livrare,
                                 PostalZone = asc_in_codpostal_livrare,
                                 CountrySubentity = asc_in_judet_livrare,
                                 Country = new CountryType
                                 {
                                     IdentificationCode = new CodeType
                                     {
                                         Value = asc_in_tara_livrare
                                     }
                                 }
                             }
                         }
                     }
                 },

                PaymentMeans = new List<PaymentMeansType>
                { new PaymentMeansType
                {
                    // Code "31" is fixed earlier and does not depend on the stored payment type.
                    PaymentMeansCode = new CodeType { Value = asc_in_codplata },
                    PayeeFinancialAccount = new FinancialAccountType { ID = new IdentifierType { Value = in_cont_iban } }
                }
                },

                PaymentTerms = new List<PaymentTermsType>
                    {
                        new PaymentTermsType
                        {
                           // The payment terms note carries the supplier's bank name from
                           // MYFIRMA_DATA, which is empty when BANCA is NULL.
                           Note = new List<TextType> { new TextType { Value = vf_banca } }
                        }
                    },
                    TaxTotal = new List<TaxTotalType> { new TaxTotalType { TaxAmount = new AmountType(), TaxSubtotal = new List<TaxSubtotalType>() } },

                LegalMonetaryTotal = new MonetaryTotalType
                {
                    TaxExclusiveAmount = new AmountType
                    {
                        Value = valoareFaraTVA,
                        currencyID = in_moneda_factura
                    },

                    TaxInclusiveAmount = new AmountType
                    {
                        Value = valoareCuTVA,
                        currencyID = in_moneda_factura
                    },

                    PayableAmount = new AmountType
                    {
                        Value = valoareCuTVA,
                        currencyID = in_moneda_factura
                    }

                },

                InvoiceLine = new List<InvoiceLineType>()
            };

            // Registers the cac and cbc prefixes for the UBL aggregate and basic component
            // namespaces, so the XmlSerializer writes elements with those prefixes.
            in_invoice.Xmlns = new System.Xml.Serialization.XmlSerializerNamespaces(new System.Xml.XmlQualifiedName[]
            {
                new System.Xml.XmlQualifiedName("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"),
                new System.Xml.XmlQualifiedName("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2")
            });

            // in_notes starts out holding a default text, so a Note is added whenever NOTA is NULL
            // or not empty; it is skipped only when NOTA is an empty string.
            if (in_notes.Length > 0)
                {
                    in_invoice.Note = new List<TextType> { new TextType { Value = in_notes } };
                }

                // A contact block is added only when at least one of phone and email is known, and
                // the missing one is filled with "--" so both elements are present.
                if (in_benef_tel.Length > 0 || in_benef_email.Length > 0)
                {
                    if (in_benef_tel == "") in_benef_tel = "--";
                    if (in_benef_email == "") in_benef_email = "--";

                    in_invoice.AccountingCustomerParty.Party.Contact = new ContactType
                    {
                        Telephone = in_benef_tel,
                        ElectronicMail = in_benef_email
                    };
                }

                // The supplier contact follows the same rule: it is added when phone or email is
                // non-empty, and "--" fills in for whichever is missing.
                if (vf_telefon.Length > 0 || vf_email.Length > 0)
                {
                    if (vf_telefon == "") vf_telefon = "--";
                    if (vf_email == "") vf_email = "--";

                    in_invoice.AccountingSupplierParty.Party.Contact = new ContactType
                    {
                        Telephone = vf_telefon,
                        ElectronicMail = vf_email
                    };
                }

                // These hold a line's values and are declared outside the loop, so a NULL column
                // keeps the previous row's value. For example, a NULL TVA_ID reuses the last row's
                // rate, or stays -1 for the first row.
                int nrcrt = 0;
                String codProdus = "";                
                Decimal cantitate = 1; 
                Int32 umidx = 0;
                String numeCodUM = "BUC";
                String unitateMasura = "C62";
                Decimal valoareUnitara = 0;
                String numeProdus = "";
                String barcode = "";
                int tvaid = -1;
                String categorieTva = "S";

                cmd = vfdbcon.CreateCommand();
                // Rows come back in no stated order, and nrcrt numbers them 1, 2, 3 in the order
                // the reader returns them.
                cmd.CommandText = "SELECT PROD_ID, CANTITATEA, PRET_FINAL_FARA_TVA,TVA_ID,NUMEPROD,UM_IDX FROM FACTURI_PROD WHERE FACT_ID=" + facturaId;
                r = cmd.ExecuteReader();
                while (r.Read())
                {
                    nrcrt += 1;

                    // PROD_ID is read as a string because it becomes the seller's item identifier
                    // and the key for the barcode and name lookups.
                    if (!r.IsDBNull(0)) { codProdus = r.GetString(0); }
                    if (!r.IsDBNull(1)) { cantitate = r.GetDecimal(1); }
                    // The quantity is rounded to three decimals and the unit price to two, away
                    // from zero, before any amount is worked out; 1.2345 becomes 1.235 and 3.335
                    // becomes 3.34.
                    cantitate = Math.Round(cantitate, 3, MidpointRounding.AwayFromZero);
                    if (!r.IsDBNull(2)) { valoareUnitara = r.GetDecimal(2); } //valoare unitara fara tva
                    valoareUnitara = Math.Round(valoareUnitara, 2, MidpointRounding.AwayFromZero);
                    if (!r.IsDBNull(3)) { tvaid = r.GetInt32(3); }
                    //******tva

                    Decimal procent = vfu.GetValueTva(tvaid);

                    // For a positive rate the line is category S; the VAT amount comes from
                    // vfu.CALC_GetTotalTvaValueProd and the base is quantity times unit price.
                    // Only 19, 9 and 5 percent add to a subtotal, so any other positive rate shows
                    // up on the line but in no TaxSubtotal and not in tvaTotal.
                    if (procent > 0)
                    {
                        categorieTva = "S";
                            // Neither value is rounded here; the per-rate sums are rounded only
                            // after every line has been added up.
                            decimal val_brut_tvt = vfu.CALC_GetTotalTvaValueProd(valoareUnitara, procent, cantitate);
                        decimal val_tva = cantitate * valoareUnitara;

                        if (procent == 19)
                        {
                            TVA_Val19 += val_brut_tvt;
                            TVA_Bdif19 += val_tva;
                        }

                        if (procent == 9)
                        {
                            TVA_Val09 += val_brut_tvt;
                            TVA_Bdif09 += val_tva;
                        }

                        if (procent == 5)
                        {
                            TVA_Val05 += val_brut_tvt;
                            TVA_Bdif05 += val_tva;
                        }

                    }
                    
                    // A zero rate is sorted by the VAT name taken from vfu.GetNumeTva, checked in
                    // the order NP, TI, FT, so a name containing both NP and TI counts as E. A
                    // negative rate matches neither branch, and the line keeps the previous row's
                    // category.
                    if (procent == 0)
                    {

                        String numetva = vfu.GetNumeTva(tvaid);
                        if (numetva.Contains("NP"))
                        {
                            categorieTva = "E";
                            TVA_Val00_NS += cantitate * valoareUnitara;
                        }
                        else if (numetva.Contains("TI"))
                        {
                            categorieTva = "AE";
                            TVA_Val00_AE += cantitate * valoareUnitara;//articol_taxare_inversa
                           
                        }
                        else if (numetva.Contains("FT"))
                        {
                            categorieTva = "Z";
                            TVA_Val00_Z += cantitate * valoareUnitara;
                        }
                        else
                        {
                            // When no marker matches, a message is added, nothing is added to any
                            // zero-rate sum, and the line keeps the category from the previous row
                            // (or S for the first row).
                            errors += "Denumirea TVA cu valoare 0 trebue sa contina 'NE' pentru neplatitor de tva, 'TI' pentru taxare inversa sau 'FT' pentru articole fara taxe!\n";
                        }


                    }
                    
                    // A NULL name keeps the previous row's name; only an empty string leads to a
                    // catalogue lookup through vfu.GetNumeProdus.
                    if (!r.IsDBNull(4)) { numeProdus = r.GetString(4); }
                    if (numeProdus == "") { numeProdus = vfu.GetNumeProdus(codProdus); }
                    if (!r.IsDBNull(5)) { umidx = r.GetInt32(5); }

                    //******UM 

                    numeCodUM = vfu.GetNumeScurtUM(umidx);
                    // The unit name is upper-cased and trimmed before it is compared, so " kg" and
                    // "KG" both give KGM.
                    numeCodUM = numeCodUM.ToUpper().Trim();

                    // Only BUC, KG and L, LITRI, LTR are mapped; any other unit keeps the previous
                    // row's code, which is C62 for the first row.
                    if (numeCodUM == "BUC") unitateMasura = "C62";
                    if (numeCodUM == "KG") unitateMasura = "KGM";


                    if (numeCodUM == "L" || numeCodUM == "LITRI" || numeCodUM == "LTR")
                        unitateMasura = "LTR";



                    barcode = vfu.GetBarcodeProdus(codProdus);                                        
                    // The line amount is rounded to two decimals, away from zero, and these
                    // rounded amounts are what valoareLinii adds up; for example 2.5 × 3.33 =
                    // 8.325 becomes 8.33.
                    decimal improd = Math.Round((cantitate * valoareUnitara), 2, MidpointRounding.AwayFromZero);
                    valoareLinii += improd;
                    

                    // Each line carries the rounded quantity with its unit code, the rounded
                    // amount, the unit price with no VAT, the product code and barcode, and the
                    // rate and category worked out above.
                    UblSharp.InvoiceLineType invoiceL = new InvoiceLineType
                    {
                        ID = nrcrt.ToString(),
                        InvoicedQuantity = new UblSharp.UnqualifiedDataTypes.QuantityType
                        {
                            unitCode = unitateMasura,
                            Value = cantitate
                        },
                        LineExtensionAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                        {
                            currencyID = in_moneda_factura,
                            Value = improd,
                        },
                        Item = new UblSharp.CommonAggregateComponents.ItemType
                        {
                            Name = numeProdus,
                            SellersItemIdentification = new ItemIdentificationType { ID = new IdentifierType { Value = codProdus } },
                            StandardItemIdentification = new ItemIdentificationType { ID = new IdentifierType { Value = barcode } }, //codbare produs

                            ClassifiedTaxCategory = new List<TaxCategoryType>{
                    new TaxCategoryType {
                    ID = new IdentifierType { Value = categorieTva },
                    Percent = procent,
                    TaxScheme = new TaxSchemeType{ID = new IdentifierType { Value = "VAT" } }
                    }}
                        },


                        Price = new PriceType
                        {
                            PriceAmount = new AmountType
                            {
                                currencyID = in_moneda_factura,
                                Value = valoareUnitara
                            }
                        }
                    };
                    // Lines are appended in reading order, so their IDs 1, 2, 3 follow the list
                    // order.
                    in_invoice.InvoiceLine.Add(invoiceL);

                }
                r.Close();
                r.Dispose();
                cmd.Dispose();



                // Datele principale																											
                valoareLinii = Math.Round(valoareLinii, 2, MidpointRounding.AwayFromZero);
                // The document's line total is the sum of the rounded line amounts, not a value
                // read from the header.
                in_invoice.LegalMonetaryTotal.LineExtensionAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                {
                    currencyID = in_moneda_factura,
                    Value = valoareLinii,
                };

                // The header's VALOARE_TVA is replaced by the sum of line VAT for 19, 9 and 5
                // percent, still unrounded at this point; the rounding further down does not
                // change tvaTotal.
                tvaTotal = TVA_Val19 + TVA_Val09 + TVA_Val05;

                in_invoice.TaxTotal[0].TaxAmount = new AmountType
                {
                    Value = tvaTotal,
                    currencyID = in_moneda_factura
                };

            // The header's net total is compared with the sum of the lines. For example 100.00
            // against 99.99 gives 0.01, and the totals are then rebuilt as 99.99 plus tvaTotal.
            // Any non-zero difference below 1, negative ones included, sets off the rebuild; a
            // difference of 1 or more, or none at all, keeps the header's totals.
            Decimal total_rotunjire = Math.Round((valoareFaraTVA-valoareLinii),2,MidpointRounding.AwayFromZero);
            // Only the tax-exclusive, tax-inclusive and payable amounts are replaced; the line
            // total and tax total set above stay as they are.
            if (total_rotunjire != 0 && total_rotunjire < 1)
            {

                in_invoice.LegalMonetaryTotal.TaxExclusiveAmount = new AmountType
                {
                    Value = valoareLinii,
                    currencyID = in_moneda_factura
                };
                Decimal total = valoareLinii + tvaTotal;

                in_invoice.LegalMonetaryTotal.TaxInclusiveAmount = new AmountType
                {
                    Value = total,
                    currencyID = in_moneda_factura
                };

                in_invoice.LegalMonetaryTotal.PayableAmount = new AmountType
                {
                    Value = total,
                    currencyID = in_moneda_factura
                };
            }

            // Each sum is rounded to two decimals before it is tested and written, so a sum below
            // 0.005 rounds to 0 and produces no subtotal.
            TVA_Val19 = Math.Round(TVA_Val19,2, MidpointRounding.AwayFromZero);
            TVA_Bdif19 = Math.Round(TVA_Bdif19, 2, MidpointRounding.AwayFromZero);
            TVA_Val09 = Math.Round(TVA_Val09, 2, MidpointRounding.AwayFromZero);
            TVA_Bdif09 = Math.Round(TVA_Bdif09, 2, MidpointRounding.AwayFromZero);
            TVA_Val05 = Math.Round(TVA_Val05, 2, MidpointRounding.AwayFromZero);
            TVA_Bdif05 = Math.Round(TVA_Bdif05, 2, MidpointRounding.AwayFromZero);
            TVA_Val00_NS = Math.Round(TVA_Val00_NS, 2, MidpointRounding.AwayFromZero);
            TVA_Val00_AE = Math.Round(TVA_Val00_AE, 2, MidpointRounding.AwayFromZero);
            TVA_Val00_Z = Math.Round(TVA_Val00_Z, 2, MidpointRounding.AwayFromZero);


            // A subtotal is emitted only for a rate whose rounded VAT is positive, with the
            // accumulated base as its taxable amount and the rate and category S written in.
            if (TVA_Val19 > 0)
            {
                TaxSubtotalType tvasub19 = new TaxSubtotalType
                {                
                    TaxableAmount = new AmountType
                    {
                        Value = TVA_Bdif19,
                        currencyID = in_moneda_factura
                    },                    
                    TaxAmount = new AmountType
                    {
                        Value = TVA_Val19,
                        currencyID = in_moneda_factura
                    }

                    , TaxCategory = new TaxCategoryType
                    {
                        ID = new IdentifierType { Value = "S" },
                        Percent = 19,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IdentifierType { Value = "VAT" }
                        }
                    }

                };
                in_invoice.TaxTotal[0].TaxSubtotal.Add(tvasub19);
            }

            if (TVA_Val09 > 0)
            {
                TaxSubtotalType tvasub09 = new TaxSubtotalType
                {
                    TaxableAmount = new AmountType
                    {
                        Value = TVA_Bdif09,
                        currencyID = in_moneda_factura
                    },
                    TaxAmount = new AmountType
                    {
                        Value = TVA_Val09,
                        currencyID = in_moneda_factura
                    },
                    TaxCategory = new TaxCategoryType
                    {
                        ID = new IdentifierType { Value = "S" },
                        Percent = 9,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IdentifierType { Value = "VAT" }
                        }
                    }

                };
                in_invoice.TaxTotal[0].TaxSubtotal.Add(tvasub09);
            }

            if (TVA_Val05 > 0)
            {
                TaxSubtotalType tvasub05 = new TaxSubtotalType
                {
                    TaxableAmount = new AmountType
                    {
                        Value = TVA_Bdif05,
                        currencyID = in_moneda_factura
                    },
                    TaxAmount = new AmountType
                    {
                        Value = TVA_Val05,
                        currencyID = in_moneda_factura
                    },
                    TaxCategory = new TaxCategoryType
                    {
                        ID = new IdentifierType { Value = "S" },
                        Percent = 5,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IdentifierType { Value = "VAT" }
                        }
                    }

                };
                in_invoice.TaxTotal[0].TaxSubtotal.Add(tvasub05);
            }

            // Zero-rate subtotals use the collected value as the taxable amount, a zero tax amount
            // and a fixed exemption reason text: E for NP names, AE for TI and Z for FT.
            if (TVA_Val00_NS > 0)
            {
                TaxSubtotalType tvasub00_ns = new TaxSubtotalType
                {
                    TaxableAmount = new AmountType
                    {
                        Value = TVA_Val00_NS,
                        currencyID = in_moneda_factura
                    },
                    TaxAmount = new AmountType
                    {
                        Value = 0,
                        currencyID = in_moneda_factura
                    },
                    TaxCategory = new TaxCategoryType
                    {
                        ID = new IdentifierType { Value = "E" },
                        Percent = 0,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IdentifierType { Value = "VAT" }
                        },
                        TaxExemptionReason = new List<TextType> { "Furnizor neplatitor de tva" }
                    }

                };
                in_invoice.TaxTotal[0].TaxSubtotal.Add(tvasub00_ns);
            }

            if (TVA_Val00_AE > 0)
            {
                TaxSubtotalType tvasub00_ae = new TaxSubtotalType
                {
                    TaxableAmount = new AmountType
                    {
                        Value = TVA_Val00_AE,
                        currencyID = in_moneda_factura
                    },
                    TaxAmount = new AmountType
                    {
                        Value = 0,
                        currencyID = in_moneda_factura
                    },
                    TaxCategory = new TaxCategoryType
                    {
                        ID = new IdentifierType { Value = "AE" },
                        Percent = 0,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IdentifierType { Value = "VAT" }
                        },
                        TaxExemptionReason =new List<TextType> { "Taxare inversa" }
                    }

                };
                in_invoice.TaxTotal[0].TaxSubtotal.Add(tvasub00_ae);
            }

            if (TVA_Val00_Z > 0)
            {
                TaxSubtotalType tvasub00_z = new TaxSubtotalType
                {   TaxableAmount = new AmountType
                    {
                        Value = TVA_Val00_Z,
                        currencyID = in_moneda_factura
                    },
                    TaxAmount = new AmountType
                    {
                        Value = 0,
                        currencyID = in_moneda_factura
                    },
                    TaxCategory = new TaxCategoryType
                    {
                        ID = new IdentifierType { Value = "Z" },
                        Percent = 0,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IdentifierType { Value = "VAT" }
                        },
                        TaxExemptionReason = new List<TextType> { "Zero taxe" }
                    }

                };
                in_invoice.TaxTotal[0].TaxSubtotal.Add(tvasub00_z);
            }

            // The invoice goes back unserialized; callers should check errors, because missing
            // supplier or customer data does not stop the invoice being built.
            return in_invoice;

        }        

    }

}
