using System;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Class that maintain user parameters
    /// </summary>
    public class Parametros
    {
        /// <summary>
        /// Module ID
        /// </summary>
        public const int MODULO = 1; //number assigned to module
        /// <summary>
        /// Menu Item "Module 01" ID
        /// </summary>
        public const int M01_CONFIGURACION = 101;
        /// <summary>
        /// Menu Item "Module 02" ID
        /// </summary>
        public const int M02_OPERATIVO = 1010;
        /// <summary>
        /// Menu Item "Module 03" ID
        /// </summary>
        public const int M03_REPORTES = 1020;
        /// <summary>
        /// Menu Item "Module 04" ID
        /// </summary>
        public const int M04_MIS_DATOS = 1030;
         /// <summary>
        /// Option "Allowed Permission"
        /// </summary>
        public const int O000001_ALLOWED_PERMISSION = 1;

        //submenues
        /// <summary>
        /// Settings option ID
        /// </summary>
        public const int O109007_CONFIGURACION_USUARIO = 109007; //SETTINGS
        /// <summary>
        /// Companies option ID
        /// </summary>
        public const int O101022_EMPRESAS = 101022; //COMPANIES
        /// <summary>
        /// Segments option ID
        /// </summary>
        public const int O101024_MERCADOS = 101024; //SEGMENTS
        /// <summary>
        /// Sales Agent option ID
        /// </summary>
        public const int O101043_AGENTES_VENTAS = 101043; //SALES AGENTS
        /// <summary>
        /// Season option ID
        /// </summary>
        public const int O101021_TEMPORADAS = 101021; //SEASONS
        /// <summary>
        /// Rates and Contracts option ID
        /// </summary>
        public const int O101023_TARIFAS_CONTRATOS = 101023; //RATES AND CONTRACTS
        /// <summary>
        /// Rates and Contracts - Edit option ID
        /// </summary>
        public const int O101025_TARIFAS_CONTRATOS_EDICION = 101025; //RATES AND CONTRACTS - EDIT
        /// <summary>
        /// Rates and Contracts - Change Rate option ID
        /// </summary>
        public const int O101038_TARIFAS_CONTRATOS_CAMBIO_TASA = 101038; //RATES AND CONTRACTS - CHANGE RATE
        /// <summary>
        /// Templates option ID
        /// </summary>
        public const int O101045_PLANTILLAS = 101045; // TEMPLATES
        /// <summary>
        /// Templates - Edit option ID
        /// </summary>
        public const int O101046_PLANTILLAS_EDICION = 101046; // TEMPLATES - EDIT
        /// <summary>
        /// Concepts on listings option ID
        /// </summary>
        public const int O101044_CONCEPTOS_AGRUPAR_LISTADOS = 101044; //CONCEPTS ON LISTINGS
        /// <summary>
        /// External Activity Services Link to Accounts option ID
        /// </summary>
        public const int O101013_ENLACE_SERV_CUENTAS = 101013; //EXTERNAL ACTIVITY SERVICES LINK TO ACCOUNTS
        /// <summary>
        /// External Service Prices option ID
        /// </summary>
        public const int O101012_SERVICIOS_EXTRA = 101012; //EXTERNAL SERVICE PRICES
        /// <summary>
        /// Simple Tour Operator Services option ID
        /// </summary>
        public const int O101014_SERV_SIMPLES_AGENCIAS = 101014; //SIMPLE TOUR OPERATOR SERVICES
        /// <summary>
        /// Tour Operator Services option ID
        /// </summary>
        public const int O101015_SERVICIOS_AGENCIAS = 101015; //TOUR OPERATOR SERVICES
        /// <summary>
        /// Tour Operator Services Link To Prepayments option ID
        /// </summary>
        public const int O101016_ENLACES_PREPAGOS = 101016; //TOUR OPERATOR SERVICES LINK TO PREPAYMENTS
        /// <summary>
        /// Package Definition option ID
        /// </summary>
        public const int O101019_DEFINICION_COMPOSICIONES = 101019; //PACKAGE DEFINITION
        /// <summary>
        /// Activity Values maintenance from exteral system option ID
        /// </summary>
        public const int O101020_VALORES_EST_EXTERNOS = 101020; // ACTIVITY VALUES MAINTENANCE FROM EXTERNAL SYSTEM
        /// <summary>
        /// Maid Assignment option ID
        /// </summary>
        public const int O103009_DEFINICION_CAMARERAS = 103009; //MAID ASSIGNMENT
        /// <summary>
        /// Room Status option ID
        /// </summary>
        public const int O103008_RANGO_HABITACIONES = 103008; //ROOM STATUS
        /// <summary>
        /// General Parameters option ID
        /// </summary>
        public const int O101007_PARAM_GENERALES = 101007;//GENERAL PARAMETERS
        /// <summary>
        /// General Parameters - Accounts option ID
        /// </summary>
        public const int O101036_PARAM_GEN_ACT_CUENTAS = 101036; // GENERAL PARAMETERS - ACCOUNTS
        /// <summary>
        /// General Parameters - Edit option ID
        /// </summary>
        public const int O101037_MODIF_PARAM_GENERALES = 101037; // GENERAL PARAMETERS - EDIT
        /// <summary>
        /// Settings - EMPRESAS option ID
        /// </summary>
        public const int O109017_CONFIGURACION_EMPRESAS = 109017; //SETTINGS - EMPRESAS
        /// <summary>
        /// Collection Types option ID
        /// </summary>
        public const int O101006_TIPO_COBROS = 101006; //COLLECTION TYPES
        /// <summary>
        /// Folio Types option ID
        /// </summary>
        public const int O101004_TIPO_FOLIOS = 101004; //FOLIO TYPES
        /// <summary>
        /// Night Audit Configuration option ID
        /// </summary>
        public const int O106004_CONFIG_AUDITORIA_NOCTURNA = 106004; //NIGHT AUDIT CONFIGURATION
        /// <summary>
        /// Rooms option ID
        /// </summary>
        public const int O101011_HABITACIONES = 101011; //ROOMS
        /// <summary>
        /// Rooms - Edit numbering option ID
        /// </summary>
        public const int O101039_HABI_MODIF_NUMERACION = 101039; // ROOMS - EDIT NUMBERING
        /// <summary>
        /// Rooms - Edit Type option ID
        /// </summary>
        public const int O101040_HABI_MODIF_TIPO = 101040; // ROOMS - EDIT TYPE
        /// <summary>
        /// Rooms - Edit Code of Type option ID
        /// </summary>
        public const int O101041_HABI_MODIF_CODIGO_TIPO_HAB = 101041; // ROOMS - EDIT CODE OF TYPE
        /// <summary>
        /// Room Groups Availability option ID
        /// </summary>
        public const int O101042_GRUPOS_DISPONIBILIDADES = 101042; // ROOM GROUPS AVAILABILITY
        /// <summary>
        /// Company Discount option ID
        /// </summary>
        public const int O101003_DESCUENTOS = 101003; //COMPANY DISCOUNT
        /// <summary>
        /// Nationalities option ID
        /// </summary>
        public const int O101008_NACIONALIDADES = 101008; //NATIONALITIES
        /// <summary>
        /// Languages option ID
        /// </summary>
        public const int O101900_NACIONALIDADES_IDIOMAS = 101900; //LANGUAGES
        /// <summary>
        /// Accommodation Regimens option ID
        /// </summary>
        public const int O101010_REGIMENES_ALOJAMIENTO = 101010; //ACCOMMODATION REGIMENS
        /// <summary>
        /// Currency option ID
        /// </summary>
        public const int O101001_MONEDAS = 101001; //CURRENCY
        /// <summary>
        /// Currency - Add/Modify option ID
        /// </summary>
        public const int O101035_MONEDAS_ADICION_MODIF = 101035; // CURRENCY - ADD/MODIFY
        /// <summary>
        /// Currency - Change Rate option ID
        /// </summary>
        public const int O101005_MONEDAS_CAMBIO_TASA = 101005; // CURRENCY - CHANGE RATE
        /// <summary>
        /// Taxes option ID
        /// </summary>
        public const int O101002_IMPUESTOS = 101002; //TAXES
        /// <summary>
        /// Roles option ID
        /// </summary>
        public const int O104002_PERFILES = 104002; //ROLES
        /// <summary>
        /// Bitacora de operaciones option ID
        /// </summary>
        public const int O109008_BITACORA_SEGURIDAD = 109008; // BITACORA DE OPERACIONES
        /// <summary>
        /// Settings - IsConfigurableOrganization Variable option ID
        /// </summary>
        public const int O01290_CONFIGURACION = 1290; // SETTINGS - ISCONFIGURABLEORGANIZATION VARIABLE
        /// <summary>
        /// Settings - Change Password option ID
        /// </summary>
        public const int O01291_CONFIGURACION_CAMBIAR = 1291; // SETTINGS - CHANGE PASSWORD
        /// <summary>
        /// User Activity option ID
        /// </summary>
        public const int O04330_USR_LOG_ACTIVIDAD = 1330; //USER ACTIVITY

        /// <summary>
        /// Message of not authorized user
        /// </summary>
        public const string USR_NO_AUTORIZADO_IMEC = "Usuario no autorizado para realizar la acción";

        #region Contants Cookies

        /// <summary>
        /// UserID Cookie description
        /// </summary>
        public static string COOKIE_USR = "fdksu"; //UserID

        /// <summary>
        /// User Name Cookie description
        /// </summary>
        public static string COOKIE_NOM = "fdkszn"; //User Name

        /// <summary>
        /// Data Cookie description
        /// </summary>
        public static string COOKIE_DAT = "fdkszd";

        /// <summary>
        /// Language Cookie description
        /// </summary>
        public static string COOKIE_LAN = "fdkszl"; //Language


        #endregion

        #region MetodosPublicos

        /// <summary>
        /// Get Tema
        /// </summary>
        /// <param name="Tema"></param>
        /// <returns></returns>
        public static string ObtenerTema(int Tema)
        {
            // Every value of Tema, valid or not, gets the same theme name, because the parameter
            // is never read.
            return "Fall";
        }

        /// <summary>
        /// Converts the a int into a formal i18n handled string of language.
        /// </summary>
        /// <param name="Language">1 = English, 2 = Spanish, 3 = French and 4 = Portuguese.</param>
        /// <returns>The formal string that handles the i18n param.</returns>
        public static string GetLanguage(int Language)
        {
            // Returns a language-region culture name. Only 1 to 4 are mapped, in the order listed
            // in the summary.
            switch (Language)
            {
                case 1:  // English Language
                    return "en-US";
                case 2:  // Spanish Language
                    // Spanish uses the Nicaraguan region, the same tag the default returns.
                    return "es-NI";
                case 3:  // French Language
                    return "fr-FR";
                case 4:  // Portuguese Language
                    return "pt-BR";

                // Zero, negative numbers and anything above 4 fall back to Spanish, so the result
                // cannot tell an unknown code from 2. Changing this string changes the fallback
                // for every unmapped value.
                default:  // Spanish Language is the default value
                    return "es-NI";
            }
        }
        #endregion

        #region Variable publica de Version

        /// <summary>
        /// Version
        /// </summary>
        public static string Version = "v5.0.138";

        #endregion
    }
}
