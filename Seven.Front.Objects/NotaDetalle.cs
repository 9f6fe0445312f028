/*
 * Holds three int identifiers, a double amount, two float values and a bool, with no behaviour of
 * its own. The seven-argument constructor stores each argument through its property, and every
 * property is a direct read and write of its private field.
 */
namespace Seven.Front.Objects
{
    public class NotaDetalle
    {
        private int _id_lnot;
        private int _id_hfac;
        private int _id_pre0;
        private double _importe_nota;
        /// <summary>
        /// float keeps about seven significant digits while importe_nota is a double, so a value
        /// such as 1234567.89 placed here reads back as 1234567.875.
        /// </summary>
        private float _tasa;
        private float _tasa_mb_co;
        private bool _eliminado;

        public NotaDetalle()
        {

        }

        /// <summary>
        /// The first three parameters are all int, so swapping two of them still compiles; named
        /// arguments keep them apart.
        /// </summary>
        public NotaDetalle(int id_lnot, int id_hfac, int id_pre0, double importe_nota, float tasa, float tasa_mb_co, bool eliminado)
        {
            this.id_lnot = id_lnot;
            this.id_hfac = id_hfac;
            this.id_pre0 = id_pre0;
            this.importe_nota = importe_nota;
            this.tasa = tasa;
            this.tasa_mb_co = tasa_mb_co;
            this.eliminado = eliminado;

        }

        public int id_lnot
        {
            get { return _id_lnot; }
            set { _id_lnot = value; }
        }
        public int id_hfac
        {
            get { return _id_hfac; }
            set { _id_hfac = value; }
        }
        public int id_pre0
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; }
        }
        public double importe_nota
        {
            get { return _importe_nota; }
            set { _importe_nota = value; }
        }
        public float tasa
        {
            get { return _tasa; }
            set { _tasa = value; }
        }
        public float tasa_mb_co
        {
            get { return _tasa_mb_co; }
            set { _tasa_mb_co = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
