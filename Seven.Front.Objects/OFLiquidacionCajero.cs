/*
 * Holds five ints and a bool as a plain value object. Every property is a direct read and write of
 * its private field, and the six-argument constructor sets all of them through those properties.
 */
namespace Seven.Front.Objects
{
    public class OFLiquidacionCajero
    {
        private int _id_lica;
        private int _id_oper;
        private int _id_mone;
        /// <summary>
        /// billete and cantidad are separate ints, no total is computed from them here, and
        /// negative or zero values are accepted.
        /// </summary>
        private int _billete;
        private int _cantidad;
        private bool _eliminado;

        public OFLiquidacionCajero()
        {
        }

        /// <summary>
        /// All five int parameters are adjacent, so reordering them compiles silently.
        /// </summary>
        public OFLiquidacionCajero(int id_lica, int id_oper, int id_mone, int billete, int cantidad, bool eliminado)
        {
            this.id_lica = id_lica;
            this.id_oper = id_oper;
            this.id_mone = id_mone;
            this.billete = billete;
            this.cantidad = cantidad;
            this.eliminado = eliminado;
        }

        public int id_lica
        {
            get { return _id_lica; }
            set { _id_lica = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }
        public int billete
        {
            get { return _billete; }
            set { _billete = value; }
        }
        public int cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
    }
}
