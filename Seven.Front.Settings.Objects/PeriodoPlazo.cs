/*
 * Plain data holder for five values, each behind a get/set property that stores and returns its
 * field with no checks. It can be filled one property at a time after the empty constructor, or
 * all at once by the five-argument constructor, which assigns each argument through its property
 * setter.
 */
namespace Seven.Front.Settings.Objects
{
    public class PeriodoPlazo
    {

        private int _id_plazo;
        private int _id_peri;
        private bool _desde_fec_rese;
        /// <summary>
        /// dias is a short, so it holds -32768 to 32767. An int argument must be cast explicitly,
        /// and in an unchecked context 40000 would wrap to -25536.
        /// </summary>
        private short _dias;
        private float _porciento;

        public PeriodoPlazo()
        { }
        
        public PeriodoPlazo( int id_plazo, int id_peri, bool desde_fec_rese, short dias, float porciento)
        {
             this.id_plazo=id_plazo;
             this.id_peri=id_peri;
             this.desde_fec_rese=desde_fec_rese;
             this.dias=dias;
             this.porciento=porciento;
        }

        public int id_plazo 
        {
            get { return _id_plazo; }
            set { _id_plazo = value; } 
        }

        public int id_peri 
        {
            get { return _id_peri; }
            set { _id_peri = value; } 
        }

        public bool desde_fec_rese 
        {
            get { return _desde_fec_rese; }
            set { _desde_fec_rese = value; } 
        }

        public short dias 
        {
            get { return _dias; }
            set { _dias = value; } 
        }

        public float porciento 
        {
            get { return _porciento; }
            set { _porciento = value; } 
        }

    }
}
