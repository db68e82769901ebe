/*
 * Maps integer error codes to fixed text, and returns a generic "Error <code>" string when a code
 * has no entry. A static constructor fills one shared dictionary the first time the class is
 * touched, and GetErrorText only reads from it after that, so no setup call is needed before a
 * lookup. Known codes form two runs, 1 through 78 and 224 through 239. Every other value,
 * including zero and negatives, takes the fallback path.
 */
using System.Collections.Generic;


namespace ObneTra
{
    /// <summary>
    /// Has only static members, so callers use it through the type name rather than an instance.
    /// </summary>
    internal class ErrorMessages
    {
        /// <summary>
        /// Shared by all callers and filled once by the static constructor. Nothing here adds,
        /// removes or replaces entries later, so its contents stay fixed from then on.
        /// </summary>
        static Dictionary<int,string> errorDescDic;

        /// <summary>
        /// Runs once, before the first access to the class. Each entry goes in through Add, which
        /// throws on a repeated key. A duplicate code here would make the type initializer fail,
        /// and every later call to GetErrorText would then throw TypeInitializationException
        /// instead of returning text.
        /// </summary>
        static ErrorMessages() 
        {
            errorDescDic = new Dictionary<int, string>();
            // Codes 1 to 78 are consecutive with no gaps. Their texts are stored exactly as
            // written and are returned unchanged, with no change to spacing or case.
            errorDescDic.Add( 	    1	,	"FUNC.INTERZISA"	);
            errorDescDic.Add( 	    2	,	"LIPSAOPERATOR"	);
            errorDescDic.Add( 	    3	,	"Cantitateeronata"	);
            errorDescDic.Add( 	    4	,	"INTERZIS"	);
            errorDescDic.Add( 	    5	,	"Eroarepretintrodus"	);
            errorDescDic.Add( 	    6	,	"InterzisaaptasteiTOTAL"	);
            errorDescDic.Add( 	    7	,	"InterzisaaptasteiCREDIT"	);
            errorDescDic.Add( 	    8	,	"InterzisaaptasteiCEC"	);
            errorDescDic.Add( 	    9	,	"Eroareprogdata"	);
            errorDescDic.Add( 	   10	,	"Eroarecodbareintrodus"	);
            errorDescDic.Add( 	   11	,	"Max120articolepebon"	);
            errorDescDic.Add( 	   12	,	"PLUinexistent"	);
            errorDescDic.Add( 	   13	,	"PAROLAERONATA"	);
            errorDescDic.Add( 	   14	,	"EROAREINTRODUCERE"	);
            errorDescDic.Add( 	   15	,	"ECResteinvanzari"	);
            errorDescDic.Add( 	   16	,	"Depasirenumerarinsertar"	);
            errorDescDic.Add( 	   17	,	"DepasiresumaR/A"	);
            errorDescDic.Add( 	   18	,	"DepasiresumaP/O"	);
            errorDescDic.Add( 	   19	,	"Pretinvalid"	);
            errorDescDic.Add( 	   20	,	"Eroarepret"	);
            errorDescDic.Add( 	   21	,	"FiscalIDmustbe2characters"	);
            errorDescDic.Add( 	   22	,	"LIPSANR.FISCAL"	);
            errorDescDic.Add( 	   23	,	"EroarescriereinMF"	);
            errorDescDic.Add( 	   24	,	"TVAinvalid"	);
            errorDescDic.Add( 	   25	,	"DEPNUEXISTA"	);
            errorDescDic.Add( 	   26	,	"LIM.30MODIF.DEPASITA"	);
            errorDescDic.Add( 	   27	,	"Memoriefiscalaplina"	);
            errorDescDic.Add( 	   28	,	"MFinlocuita"	);
            errorDescDic.Add( 	   29	,	"MFaproapeplina!"	);
            errorDescDic.Add( 	   30	,	"DEPASIRELIMITAVANZARE"	);
            errorDescDic.Add( 	   31	,	"AUFOST15SCHIMBARI"	);
            errorDescDic.Add( 	   32	,	"INSUFICIENTNUMERARINSERTAR"	);
            errorDescDic.Add( 	   33	,	"Eroaredata"	);
            errorDescDic.Add( 	   34	,	"MFDECONECTATA"	);
            errorDescDic.Add( 	   35	,	"DEP.LIM.BON"	);
            errorDescDic.Add( 	   36	,	"DEP.LIMITAPRET"	);
            errorDescDic.Add( 	   37	,	"OBTINERAPORT"	);
            errorDescDic.Add( 	   38	,	"Coddebareexistent"	);
            errorDescDic.Add( 	   39	,	"Eroaresecventataste"	);
            errorDescDic.Add( 	   40	,	"Depasire24H"	);
            errorDescDic.Add( 	   41	,	"ObtinetiraportZ"	);
            errorDescDic.Add( 	   42	,	"Nofindreceipt"	);
            errorDescDic.Add( 	   43	,	"LASTZNOSENDTOSERVER"	);
            errorDescDic.Add( 	   44	,	"RETURNepermis"	);
            errorDescDic.Add( 	   45	,	"S.N.NEPROGRAMAT"	);
            errorDescDic.Add( 	   46	,	"MATRICENEPROGRAMATA"	);
            errorDescDic.Add( 	   47	,	"DEPASIRETERMENREVIZIE"	);
            errorDescDic.Add( 	   48	,	"Valoareazilnicamax.estedepasitaExecutaraportzilnic"	);
            errorDescDic.Add( 	   49	,	"Depasiresumaadmisa"	);
            errorDescDic.Add( 	   50	,	"CASANEFISCALA"	);
            errorDescDic.Add( 	   51	,	"ECRBEBLOCKED"	);
            errorDescDic.Add( 	   52	,	"BATERIEDESCARCATA"	);
            errorDescDic.Add( 	   53	,	"initGPRSmodulEROARE"	);
            errorDescDic.Add( 	   54	,	"GSMconnectNetEROARE"	);
            errorDescDic.Add( 	   55	,	"connectNVTserverEROARE"	);
            errorDescDic.Add( 	   56	,	"getGSMrealTimeEROARE"	);
            errorDescDic.Add( 	   57	,	"InitTPMEROARE"	);
            errorDescDic.Add( 	   58	,	"Dailyreportnotbecleared"	);
            errorDescDic.Add( 	   59	,	"PLUREPORTNOTBECLEAR"	);
            errorDescDic.Add( 	   60	,	"PLUTERMREPORTNOTBECLEAR"	);
            errorDescDic.Add( 	   61	,	"DEPARTREPORTNOTBECLEARED"	);
            errorDescDic.Add( 	   62	,	"NUMELEEXISTA"	);
            errorDescDic.Add( 	   63	,	"LIMITARAPORTAREDEPASITA"	);
            errorDescDic.Add( 	   64	,	"CIPMEMORIEDEFECT"	);
            errorDescDic.Add( 	   65	,	"EROAREMEMORIESYSTEM"	);
            errorDescDic.Add( 	   66	,	"EROAREMEMORIEDATE"	);
            errorDescDic.Add( 	   67	,	"MEMORIELUCRUAPROAPEPLINA"	);
            errorDescDic.Add( 	   68	,	"MEMORIELUCRUPLINA"	);
            errorDescDic.Add( 	   69	,	"EROAREAUTORIZAREMO"	);
            errorDescDic.Add( 	   70	,	"SDDEFECT/LIPSA"	);
            errorDescDic.Add( 	   71	,	"SDCARDFILESYSTEMERR"	);
            errorDescDic.Add( 	   72	,	"SDCARDDATABASEERR"	);
            errorDescDic.Add( 	   73	,	"SDCARDINREG.INALTACM"	);
            errorDescDic.Add( 	   74	,	"JENEINREGISTRAT"	);
            errorDescDic.Add( 	   75	,	"SDCARDINREGISTRAT"	);
            errorDescDic.Add( 	   76	,	"SDCARDINCHIS"	);
            errorDescDic.Add( 	   77	,	"SDAPROAPEPLIN"	);
            errorDescDic.Add( 	   78	,	"SDCARDPLIN"	);
            // Entries jump from 78 to 224, so codes 79 through 223 have no text and come back as
            // the fallback; for example, 100 yields "Error 100".
            errorDescDic.Add( 	  224	,	"LIPSA HARTIE"	);
            errorDescDic.Add( 	  225	,	"AFISAJ DECONECTAT"	);
            errorDescDic.Add( 	  226	,	"AF CLIENT DECONECTAT"	);
            errorDescDic.Add( 	  227	,	"TASTATURA DECONECTATA"	);
            errorDescDic.Add( 	  228	,	"IMPRIMANTA DECONECTATA"	);
            errorDescDic.Add( 	  229	,	"EROARE RESET"	);
            errorDescDic.Add( 	  230	,	"MF DECONECTATA"	);
            errorDescDic.Add( 	  231	,	"BAT RAM  <90%"	);
            errorDescDic.Add( 	  232	,	"BAT RAM DECONECTATA"	);
            errorDescDic.Add( 	  233	,	"PRINT TEMP OVER"	);
            errorDescDic.Add( 	  234	,	"EROARE FLASH"	);
            errorDescDic.Add( 	  235	,	"EROARE RTC"	);
            errorDescDic.Add( 	  236	,	"EROARE MF"	);
            errorDescDic.Add( 	  237	,	"EROARE DATA CALENDAR"	);
            errorDescDic.Add( 	  238	,	"SD CARD DISCONNECT"	);
            errorDescDic.Add( 	  239	,	"ECR COVER OPENED" );

        }

        /// <summary>
        /// Returns the stored text for a known code, or otherwise builds "Error " followed by the
        /// decimal code. It never returns null and does not throw for an unknown code. Example: 12
        /// returns the entry added for 12, while 240 returns "Error 240".
        /// </summary>
        public static string GetErrorText(int code)
        {
            // This test guards the indexer, which would throw KeyNotFoundException for an absent
            // code.
            if (!errorDescDic.ContainsKey(code))
                return "Error " + code;
            else
                return errorDescDic[code]; 

        }

    }
}
