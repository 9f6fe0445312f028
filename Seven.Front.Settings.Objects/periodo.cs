/*
 * Data holder for four int keys, two DateTime values and a float, set through pass-through
 * properties or the seven-argument constructor. The id_peri name and int type also appear in
 * PeriodoPlazo.
 */
namespace Seven.Front.Settings.Objects
{
    public class Periodo
    {

        private int _id_peri;
        private int _id_temp;
        /// <summary>
        /// Nothing checks that fecha_desde comes before fecha_hasta, so an object with the two
        /// reversed is accepted, and after the empty constructor both equal default(DateTime).
        /// Comparisons between them ignore DateTime.Kind, so mixing local and UTC values can
        /// compare wrongly.
        /// </summary>
        private System.DateTime _fecha_desde;
        private System.DateTime _fecha_hasta;
        private int _id_ttem;
        private int _id_plazoini;
        /// <summary>
        /// porc_ini is a float, like porciento in PeriodoPlazo, and keeps only about seven
        /// significant digits.
        /// </summary>
        private float _porc_ini;

        public Periodo()
        { }
        
        public Periodo( int id_peri, int id_temp, System.DateTime fecha_desde, System.DateTime fecha_hasta, int id_ttem, int id_plazoini, float porc_ini)
        {
             this.id_peri=id_peri;
             this.id_temp=id_temp;
             this.fecha_desde=fecha_desde;
             this.fecha_hasta=fecha_hasta;
             this.id_ttem=id_ttem;
             this.id_plazoini=id_plazoini;
             this.porc_ini=porc_ini;
        }

        public int id_peri 
        {
            get { return _id_peri; }
            set { _id_peri = value; } 
        }

        public int id_temp 
        {
            get { return _id_temp; }
            set { _id_temp = value; } 
        }

        public System.DateTime fecha_desde 
        {
            get { return _fecha_desde; }
            set { _fecha_desde = value; } 
        }

        public System.DateTime fecha_hasta 
        {
            get { return _fecha_hasta; }
            set { _fecha_hasta = value; } 
        }

        public int id_ttem 
        {
            get { return _id_ttem; }
            set { _id_ttem = value; } 
        }

        public int id_plazoini 
        {
            get { return _id_plazoini; }
            set { _id_plazoini = value; } 
        }

        public float porc_ini 
        {
            get { return _porc_ini; }
            set { _porc_ini = value; } 
        }

    }
}
