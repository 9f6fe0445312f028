/*
 * Data holder for four values behind unchecked get/set properties. The empty constructor leaves
 * id_rango at 0, both strings null and eliminado false, while the four-argument constructor sets
 * all four through the properties.
 */
namespace Seven.Front.Settings.Objects
{
    public class RangoHabi
    {

        private int _id_rango;
        private string _codigo_rango;
        private string _desc_rango;
        /// <summary>
        /// eliminado is only stored here; nothing in this class reads it or hides the object when
        /// it is true.
        /// </summary>
        private bool _eliminado;

        public RangoHabi()
        { }
        
        public RangoHabi( int id_rango, string codigo_rango, string desc_rango, bool eliminado)
        {
             this.id_rango=id_rango;
             this.codigo_rango=codigo_rango;
             this.desc_rango=desc_rango;
             this.eliminado=eliminado;
        }

        public int id_rango 
        {
            get { return _id_rango; }
            set { _id_rango = value; } 
        }

        public string codigo_rango 
        {
            get { return _codigo_rango; }
            set { _codigo_rango = value; } 
        }

        public string desc_rango 
        {
            get { return _desc_rango; }
            set { _desc_rango = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
