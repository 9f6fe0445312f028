/*
 * Gathers many settings, ids and dates into one mutable object of public fields with no methods.
 * Any code holding the instance can read or overwrite any field directly.
 */
using System;

namespace Seven.Front.Objects
{
    public class Cache
    {
        public string Nombre = "";
        public int tiempo_sesion = 60;
        public string Theme = "Fall";

        public string DB_USER_ACC="";
        public string DB_PASS_ACC = "";
        public string DB_USER_MAIN = "";
        public string DB_PASS_MAIN = "";
        public string SEVEN_MAIN_DB = "";
        public string SEVEN_ACC_DB = "";
        public string DBMS_MAIN = "";
        public string DBMS_ACC = "";
        public string UsrIP = "";
        /// <summary>
        /// Fields with no initializer, such as this one and the ids below, start at 0. FrontTasa
        /// starts at 0.0 and the bools without initializers start false.
        /// </summary>
        public int IdUsuario;

        public int IdDatosIPM;
        public int IdDatosACC;

        public int IdTheme = 0;
        public int FrontMoneda = 0;
        public float FrontTasa;
        /// <summary>
        /// Field initializers run each time an instance is constructed, so these values reflect the
        /// local date at construction. FrontAno is that year and FrontAno2 is the year before.
        /// </summary>
        public int FrontAno = DateTime.Today.Year;
        public int FrontAno2 = DateTime.Today.Year-1;
        public int FrontTipoBooking;
        public int FrontUsuario;
        public int FrontModoPlazosPrep;
        public int Front_id_agen;
        public int Front_id_merc;
        public int Front_id_cont;
        public int FrontESEXOrden = 0;
        public int FrontExplotacionOrden = 1;

        public bool FrontAgrupMeses = false;
        public bool Front_incl_pend = false;
        public bool Front_incl_pend_hist = false;
        /// <summary>
        /// By default the window runs from the day before construction to nineteen days after, a
        /// span of twenty days. Both ends are at midnight local time, because DateTime.Today has no
        /// time part.
        /// </summary>
        public DateTime FrontInicio = DateTime.Today.AddDays(-1);
        public DateTime FrontFin = DateTime.Today.AddDays(19);
        public DateTime FrontFechaPronost = DateTime.Today;
        public DateTime FrontFechaPronost2 = DateTime.Today.AddYears(-1);

        public DateTime RPT_Ven_Inicio = DateTime.Today;
        public DateTime RPT_Ven_Final = DateTime.Today;

        public DateTime inicio = DateTime.Today;
        public DateTime final = DateTime.Today;
        public string filtro = "";

        public int id_oper;
        public int id_modulo;
        public int id_app;
        public int id_opc;
        public int id_datos;
    }
}
