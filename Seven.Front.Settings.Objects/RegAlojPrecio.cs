/*
 * Data holder for three int keys and a float price, set through unchecked properties or the
 * four-argument constructor. The names id_rali and id_pre0 also appear, typed int, in
 * RegAlojConcepto and ServFactMoneda.
 */
namespace Seven.Front.Settings.Objects
{
    public class RegAlojPrecio
    {

        private int _id_rald;
        private int _id_rali;
        private int _id_pre0;
        /// <summary>
        /// precio is a float, unlike the double precio in ServFactMoneda, so copying that value
        /// here needs an explicit cast. A float keeps only about seven significant digits, so
        /// 16777217 becomes 16777216.
        /// </summary>
        private float _precio;

        public RegAlojPrecio()
        { }
        
        public RegAlojPrecio( int id_rald, int id_rali, int id_pre0, float precio)
        {
             this.id_rald=id_rald;
             this.id_rali=id_rali;
             this.id_pre0=id_pre0;
             this.precio=precio;
        }

        public int id_rald 
        {
            get { return _id_rald; }
            set { _id_rald = value; } 
        }

        public int id_rali 
        {
            get { return _id_rali; }
            set { _id_rali = value; } 
        }

        public int id_pre0 
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; } 
        }

        public float precio 
        {
            get { return _precio; }
            set { _precio = value; } 
        }

    }
}
