/*
 * Holds three settings as a plain mutable object: an integer key, a float value and a bool flag.
 * Each is read and written through a property with no validation.
 */
namespace Seven.Front.Objects
{
    public class Config
    {
        #region Propiedades

        private int _IdConfiguracion;

        private float _ImpuestoVentas;

        private bool _Captcha;

        #endregion

        #region Constructores

        public Config()
        {
        }

        /// <summary>
        /// Assigns through the properties, so any logic later added to a setter also runs here. The
        /// this. prefix is required because each parameter has the same name as its property.
        /// </summary>
        public Config(int IdConfiguracion, float ImpuestoVentas, bool Captcha)
        {
            this.IdConfiguracion = IdConfiguracion;
            this.ImpuestoVentas = ImpuestoVentas;
            this.Captcha = Captcha;
        }

        #endregion

        #region Definició de propiedats

        public int IdConfiguracion
        {
            get { return _IdConfiguracion; }
            set { _IdConfiguracion = value; }
        }

        public float ImpuestoVentas
        {
            get { return _ImpuestoVentas; }
            set { _ImpuestoVentas = value; }
        }

        public bool Captcha
        {
            get { return _Captcha; }
            set { _Captcha = value; }
        }

        #endregion
    }
}
