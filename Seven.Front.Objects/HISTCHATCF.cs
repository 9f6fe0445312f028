/*
 * Holds two dates and two groups of int values, each int group headed by a bool, for other code to
 * read and write. Nothing here checks or links one value to another, so each value stays as the
 * caller last set it.
 */
namespace Seven.Front.Objects
{
    public class HISTCHATCF
    {
        /// <summary>
        /// Unlike the int groups below, the two dates have no bool beside them; after the
        /// parameterless constructor both stay at DateTime.MinValue.
        /// </summary>
        private System.DateTime _vFil_fecha;
        private System.DateTime _vFil_fecha2;

        private bool _Fil_nro_folio;
        private int _vFil_nro_folio;
        private int _vFil_nro_folio2;

        private bool _Fil_id_oper;
        private int _vFil_id_oper;

        public HISTCHATCF()
        {
        }

        /// <summary>
        /// Takes all seven values by position and stores each through its property, in field order.
        /// </summary>
        public HISTCHATCF(System.DateTime vFil_fecha, System.DateTime vFil_fecha2, bool Fil_nro_folio, int vFil_nro_folio, int vFil_nro_folio2, bool Fil_id_oper, int vFil_id_oper)
        {
            this.vFil_fecha = vFil_fecha;
            this.vFil_fecha2 = vFil_fecha2;
            this.Fil_nro_folio = Fil_nro_folio;
            this.vFil_nro_folio = vFil_nro_folio;
            this.vFil_nro_folio2 = vFil_nro_folio2;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
        }

        public System.DateTime vFil_fecha { get => _vFil_fecha; set => _vFil_fecha = value; }
        public System.DateTime vFil_fecha2 { get => _vFil_fecha2; set => _vFil_fecha2 = value; }
        public bool Fil_nro_folio { get => _Fil_nro_folio; set => _Fil_nro_folio = value; }
        public int vFil_nro_folio { get => _vFil_nro_folio; set => _vFil_nro_folio = value; }
        public int vFil_nro_folio2 { get => _vFil_nro_folio2; set => _vFil_nro_folio2 = value; }
        public bool Fil_id_oper { get => _Fil_id_oper; set => _Fil_id_oper = value; }
        public int vFil_id_oper { get => _vFil_id_oper; set => _vFil_id_oper = value; }
    }
}
