using System;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace DormeTro
{
    public partial class Casa
    {
        /// <summary>
        /// Opened by ConnectToDbServer. It may be unopened if that connection failed.
        /// </summary>
        public FbConnection vfdbcon;
        public VFUtils vfu;
        public vflog mylog;
        public ResourceManager rm;
        public CultureInfo ci;
        public string culture_name_on_load = "en-US";
        public string language = "ro";
        public bool DebugMode;

        public TabBon frmTabBon;
        public TabArticole frmTabArticole;
        public TabPlata frmTabPlata;
        public VirtualKeyboard vk;
        public S2SCloud s2c;
        public DvrServer dvr;
        public MyPosF mpos;
        public DisplayForm df;
        public DisplayFormVert dfv;
        /// <summary>
        /// Null until ConnectToMysqlServer runs. DisConnectToMysqlServer checks for this.
        /// </summary>
        public MySQLDriverCS.MySQLConnection MyConnection;

        /// <summary>
        /// Filled by SetSkin. It stays empty without the Roboto files, and the generic sans serif
        /// family is used instead.
        /// </summary>
        public PrivateFontCollection elnotixFonts = new PrivateFontCollection();
        public Font elnotix_10;
        public Font elnotix_12;
        public Color color_elnotix_green_text = Color.FromArgb(138, 207, 100);
        public Color color_elnotix_orange_btn = Color.FromArgb(245, 128, 0);
        public Color color_elnotix_grey_bg_light = Color.FromArgb(114, 122, 135);

        // settings
        public bool AdunaProdusePeComanda;
        public int bonnr_long;
        public bool cauta_produse_online;
        public bool arata_doar_ce_e_pe_stoc;
        public bool discount_doar_de_admin;
        public bool afisare_nr_bon;
        public bool monogestiune;
        public int gest_id = -1;
        public string gest_cont = "";
        public bool any_like;
        public bool ATT_STOC_NEGATIV;
        public bool ATT_PRETMIC;
        public int expire_days = 9999;
        public string terminal_model = "";
        public string terminal_port = "";
        public string terminal_ip = "";
        public bool TerminalReady;
        public bool myposready;
        public int AUTOFOCUS_SEC;
        public string fid_shopid = "";
        public string fid_plid = "";
        public bool auto_cintar;
        public bool manual_cintar;
        public decimal valoare_punct_fid;
        public bool intreabarest;
        public int posnr;
        public string security_ip = "";
        public string Myip = "";
        public bool security_active;
        public bool np_scadestoc;
        public bool np_inchidebon;
        public bool go_online;
        public bool retur_doar_de_admin;
        public bool afisarerestpebon;
        public bool HideCard;
        public bool rapoarte_doar_de_admin;
        public bool notaplata57compact;
        public string model_display = "";
        public string model_sertar = "";
        public string model_cantar = "";
        public bool tastatura_la_cautare;
        public string cantar_portname = "";
        public string cantar_parity = "";
        public string cantar_handshake = "";
        public string cantar_stopbit = "";
        public string cantar_rtsenable = "";
        public int cantar_databit = 8;
        public int cantar_baudrate = 9600;
        public bool WeightBoxOn;
        public string ledtext1 = "";
        public string ledtext2 = "";
        public int display_timeout;
        public int email_send_every_min;
        public bool UseEnter;
        public bool MultiPayCard;
        public bool MultiPayCec;
        public bool stornoBfActiv;

        // current receipt and payment
        public decimal total_plata;
        public decimal plata_numerar;
        public decimal plata_card;
        public decimal plata_cec;
        public decimal plata_tichet;
        public decimal plata_protocol;
        public decimal rest;
        public decimal achitat;
        /// <summary>
        /// -1 means no receipt is saved yet. Add2DeletedList stores such ids as 0.
        /// </summary>
        public int bon_id = -1;
        public bool return_mode;
        public bool check_price_mode;
        public bool import_bf_cloud;
        public bool bon_pe_baza_facturii;
        public int factura_id_importat = -1;
        public string nota_subsol = "";
        public string payinfo = "";
        public int tipcard_id = -1;
        public int selected_client = -1;
        public string selected_client_card = "";
        public string selected_client_name = "";
        public DateTime selected_client_card_expire = DateTime.Now;
        public int hotel_camera_id = -1;
        public string DISCOUNT_MODE = "NONE";
        public decimal discount_actual;
        public bool EUROBF;
        public decimal curs_euro = 1;

        // screen state
        public DateTime ActivityStart = DateTime.Now;
        public bool PLU_MODE = true;
        public bool CanRecalculate = true;
        public bool CanShowAddBox = true;
        public bool AdminByKey;
        public bool focus_on_numerar;
        public bool focus_on_card;
        public bool focus_on_cec;
        public bool focus_on_tichet;
        public bool focus_on_pret_nou;
        public bool canreloadplata = true;
        public string modifica_click_mode = "";
        /// <summary>
        /// Starts at 1, and the previous category button keeps it at 1 or above.
        /// </summary>
        public int rapidbtn_cnt = 1;
        public int rapidbtn_max;
        public bool casaalertshow;
        public bool canResetWeight;
        public bool form_closing;
        public string startupParameters = "";
        public double running_time;
        /// <summary>
        /// Read by GetElapsedTimeSecs. Both are default until Start runs.
        /// </summary>
        private DateTime startTime, stopTime;
        private bool running;

        // price checker (shuttle) connection
        public string shuttle_ip = "";
        public TcpClient shuttle_client;
        /// <summary>
        /// Null when the connection failed.
        /// </summary>
        public NetworkStream shuttle_stream;

        // bank terminal (QEcrProtocol.dll)
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ecr_handle
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte ucPosType;
            [MarshalAs(UnmanagedType.U1)]
            public byte ucSerialPort;
            /// <summary>
            /// An inline fixed buffer of 16 characters. It includes the terminator, so the address
            /// can hold at most 15 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szIPAddr;
            [MarshalAs(UnmanagedType.U2)]
            public ushort usTCPPort;
        }

        /// <summary>
        /// No calling convention is given, so the platform default (Winapi) applies and must match
        /// the DLL exports.
        /// </summary>
        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SetPOSType")]
        public static extern int ECR_SetPOSType(ref ecr_handle a_pHandle, byte a_ucPosType);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SetSerialParams")]
        public static extern int ECR_SetSerialParams(ref ecr_handle a_pHandle, byte a_ucPort);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_Init")]
        public static extern int ECR_Init(ref ecr_handle a_pHandle);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_Free")]
        public static extern int ECR_Free(ref ecr_handle a_pHandle);

        /// <summary>
        /// The timeout defaults to 180000 when the caller omits it. The call blocks its thread
        /// until the terminal answers or the timeout ends.
        /// </summary>
        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SaleByCard")]
        public static extern int ECR_SaleByCard(ref ecr_handle a_pHandle, ref request_info_t_ a_pxRequest, ref response_info_t_ a_pxResponse, int a_ulTimeout = 180000);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_Settlement")]
        public static extern int ECR_Settlement(ref ecr_handle a_pHandle, ref request_info_t_ a_pxRequest, ref response_info_t_ a_pxResponse, int a_ulTimeout = 180000);
    }
}
