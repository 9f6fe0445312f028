/*
 * Holds eleven values (seven ints, one short, one string and two bools) behind same-named
 * properties that store whatever they are given.
 */
namespace Seven.Front.Objects
{
    public class OHFactura
    {
        private int _id_fact;
        private int _id_mone;
        private int _id_cardex;
        private int _id_face;
        private int _nro_cheque;
        private int _orden_fact;
        /// <summary>
        /// factura is a short, unlike the int id_ and nro_ values, so assigning an int needs a cast
        /// and values above 32767 cannot be held.
        /// </summary>
        private short _factura;
        private string _Empresa;
        /// <summary>
        /// Id_Cardex2 is a separate int from id_cardex; nothing in this class keeps the two equal
        /// or related.
        /// </summary>
        private int _Id_Cardex2;
        private bool _KActivo;
        /// <summary>
        /// eliminado is only a stored flag; setting it to true removes nothing and leaves every
        /// other value in place.
        /// </summary>
        private bool _eliminado;

        public OHFactura() { }

        /// <summary>
        /// Arguments follow field order. The first six ints are adjacent, so transposing any two of
        /// them compiles silently.
        /// </summary>
        public OHFactura(int id_fact, int id_mone, int id_cardex, int id_face, int nro_cheque, int orden_fact, short factura, string Empresa, int Id_Cardex2, bool KActivo, bool eliminado)
        {
            this.id_fact = id_fact;
            this.id_mone = id_mone;
            this.id_cardex = id_cardex;
            this.id_face = id_face;
            this.nro_cheque = nro_cheque;
            this.orden_fact = orden_fact;
            this.factura = factura;
            this.Empresa = Empresa;
            this.Id_Cardex2 = Id_Cardex2;
            this.KActivo = KActivo;
            this.eliminado = eliminado;
        }        

        public int id_fact { get { return _id_fact; } set { _id_fact = value; } }

        public int id_mone { get { return _id_mone; } set { _id_mone = value; } }

        public int id_cardex { get { return _id_cardex; } set { _id_cardex = value; } }

        public int id_face { get { return _id_face; } set { _id_face = value; } }

        public int nro_cheque { get { return _nro_cheque; } set { _nro_cheque = value; } }

        public int orden_fact { get { return _orden_fact; } set { _orden_fact = value; } }

        public short factura { get { return _factura; } set { _factura = value; } }

        public string Empresa { get { return _Empresa; } set { _Empresa = value; } }

        public int Id_Cardex2 { get { return _Id_Cardex2; } set { _Id_Cardex2 = value; } }

        public bool KActivo { get { return _KActivo; } set { _KActivo = value; } }

        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
    }
}
