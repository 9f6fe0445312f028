/*
 * Holds occupancy-list criteria as 36 mutable properties. Each of the three date groups has a
 * Boolean flag, an int mode and two DateTime values. Five id groups each pair a flag with an int,
 * four groups pair two Booleans, and three groups pair a flag with a String. The positional
 * constructor writes all 36 through the property setters, and the empty constructor leaves them at
 * defaults for piecemeal assignment. The class never checks a mode, compares the two dates of a
 * group, or requires a string when its flag is true.
 */
using System;

// ---------------------------------------------------------------------
// Filtro para Listado de 'Clientes Alojados'

namespace Seven.Front.Objects
{
    /// <summary>
    /// Instances are shared and compared by reference, as there is no Equals override.
    /// </summary>
    public class ListOcupFiltro
    {
        /// <summary>
        /// Defaults: flags and Boolean values false, modes and ids 0, dates DateTime.MinValue, and
        /// vFil_piso, vFil_nombre and vFil_referencia null.
        /// </summary>
        public ListOcupFiltro() { }

        /// <summary>
        /// The 36 parameters follow field order. Within each date group the two DateTime values are
        /// adjacent, and the Boolean flag-and-value pairs are both Boolean, so swaps compile
        /// silently.
        /// </summary>
        public ListOcupFiltro(
                                Boolean Fil_fecha_entrada,
                                int Fil_fecha_entrada_modo,
                                DateTime vFil_fecha_entrada,
                                DateTime vFil_fecha_entrada2,
                                Boolean Fil_fecha_salida,
                                int Fil_fecha_salida_modo,
                                DateTime vFil_fecha_salida,
                                DateTime vFil_fecha_salida2,
                                Boolean Fil_fecha_nac,
                                int Fil_fecha_nac_modo,
                                DateTime vFil_fecha_nac,
                                DateTime vFil_fecha_nac2,
                                Boolean Fil_id_cont,
		                        int vFil_id_cont,
		                        Boolean Fil_id_naci,
		                        int vFil_id_naci,
		                        Boolean Fil_id_ralo,
		                        int vFil_id_ralo,
		                        Boolean Fil_id_vuel,
		                        int vFil_id_vuel,
		                        Boolean Fil_id_grup,
		                        int vFil_id_grup,
		                        Boolean Fil_credito,
		                        Boolean vFil_credito,
		                        Boolean Fil_vip,
		                        Boolean vFil_vip,
		                        Boolean Fil_reserva,
		                        Boolean vFil_reserva,
		                        Boolean Fil_rooming,
		                        Boolean vFil_rooming,
		                        Boolean Fil_piso,
		                        String vFil_piso,
                                Boolean Fil_nombre,
                                String vFil_nombre,
		                        Boolean Fil_referencia,
		                        String vFil_referencia)
        {
            // this. is required because each parameter hides the same-named property.
            this.Fil_fecha_entrada = Fil_fecha_entrada;
            // The mode is an unchecked int; any value, including negatives, is stored.
            this.Fil_fecha_entrada_modo = Fil_fecha_entrada_modo;
            this.vFil_fecha_entrada = vFil_fecha_entrada;
            // The second date is kept as given, so a vFil_fecha_entrada2 earlier than
            // vFil_fecha_entrada survives unchanged.
            this.vFil_fecha_entrada2 = vFil_fecha_entrada2;
            this.Fil_fecha_salida = Fil_fecha_salida;
            this.Fil_fecha_salida_modo = Fil_fecha_salida_modo;
            this.vFil_fecha_salida = vFil_fecha_salida;
            this.vFil_fecha_salida2 = vFil_fecha_salida2;
            // The nac group repeats the same flag, mode and two-date layout as the entrada and
            // salida groups.
            this.Fil_fecha_nac = Fil_fecha_nac;
            this.Fil_fecha_nac_modo = Fil_fecha_nac_modo;
            this.vFil_fecha_nac = vFil_fecha_nac;
            this.vFil_fecha_nac2 = vFil_fecha_nac2;
            // Five flag-plus-int id groups follow: cont, naci, ralo, vuel and grup.
            this.Fil_id_cont = Fil_id_cont;
	        this.vFil_id_cont = vFil_id_cont;
	        this.Fil_id_naci = Fil_id_naci;
	        this.vFil_id_naci = vFil_id_naci;
	        this.Fil_id_ralo = Fil_id_ralo;
	        this.vFil_id_ralo = vFil_id_ralo;
	        this.Fil_id_vuel = Fil_id_vuel;
	        this.vFil_id_vuel = vFil_id_vuel;
	        this.Fil_id_grup = Fil_id_grup;
	        this.vFil_id_grup = vFil_id_grup;
	        // Both members of this pair are Boolean and independent, so the flag may be false
	        // while the value is true; the vip, reserva and rooming pairs behave the same.
	        this.Fil_credito = Fil_credito;
	        this.vFil_credito = vFil_credito;
	        this.Fil_vip = Fil_vip;
	        this.vFil_vip = vFil_vip;
	        this.Fil_reserva = Fil_reserva;
	        this.vFil_reserva = vFil_reserva;
            this.Fil_rooming = Fil_rooming;
	        this.vFil_rooming = vFil_rooming;
	        this.Fil_piso = Fil_piso;
	        // vFil_piso may be null even when Fil_piso is true; nothing ties the two.
	        this.vFil_piso = vFil_piso;
            this.Fil_nombre = Fil_nombre;
            // vFil_nombre is stored without trimming or case change.
            this.vFil_nombre = vFil_nombre;
	        this.Fil_referencia = Fil_referencia;
	        // Final assignment; the object now holds exactly the 36 arguments.
	        this.vFil_referencia = vFil_referencia;
        }

        #region Variables privadas

	    /// <summary>
	    /// Backing fields in constructor order, each touched only by its property.
	    /// </summary>
	    private Boolean _Fil_fecha_entrada;
	    private int _Fil_fecha_entrada_modo;
	    private DateTime _vFil_fecha_entrada;
        private DateTime _vFil_fecha_entrada2;
	    private Boolean _Fil_fecha_salida;
	    private int _Fil_fecha_salida_modo;
        private DateTime _vFil_fecha_salida;
        private DateTime _vFil_fecha_salida2;
	    private Boolean _Fil_fecha_nac;
	    private int _Fil_fecha_nac_modo;
        private DateTime _vFil_fecha_nac;
        private DateTime _vFil_fecha_nac2;
        private Boolean _Fil_id_cont;
	    private int _vFil_id_cont;
	    private Boolean _Fil_id_naci;
	    private int _vFil_id_naci;
	    private Boolean _Fil_id_ralo;
	    private int _vFil_id_ralo;
	    private Boolean _Fil_id_vuel;
	    private int _vFil_id_vuel;
	    private Boolean _Fil_id_grup;
	    private int _vFil_id_grup;
	    private Boolean _Fil_credito;
        private Boolean _vFil_credito;
        private Boolean _Fil_vip;
	    private Boolean _vFil_vip;
        private Boolean _Fil_reserva;
	    private Boolean _vFil_reserva;
	    private Boolean _Fil_rooming;
	    private Boolean _vFil_rooming;
        private Boolean _Fil_piso;
	    /// <summary>
	    /// The three String fields default to null, not empty.
	    /// </summary>
	    private String _vFil_piso;
        private Boolean _Fil_nombre;
        private String _vFil_nombre;
	    private Boolean _Fil_referencia;
	    private String _vFil_referencia;

        #endregion

        #region Propiedades

	    /// <summary>
	    /// All properties are plain set/get wrappers with no side effects, so they can be set in
	    /// any order.
	    /// </summary>
	    public Boolean Fil_fecha_entrada
        {
            set { _Fil_fecha_entrada = value; }
            get { return _Fil_fecha_entrada; }
	    }
	    public int Fil_fecha_entrada_modo
        {
            set { _Fil_fecha_entrada_modo = value; }
            get { return _Fil_fecha_entrada_modo; }
	    }
	    public DateTime vFil_fecha_entrada
        {
            set { _vFil_fecha_entrada = value; }
            get { return _vFil_fecha_entrada; }
	    }
        public DateTime vFil_fecha_entrada2
        {
            set { _vFil_fecha_entrada2 = value; }
            get { return _vFil_fecha_entrada2; }
        }
	    public Boolean Fil_fecha_salida
        {
            set { _Fil_fecha_salida = value; }
            get { return _Fil_fecha_salida; }
	    }
	    public int Fil_fecha_salida_modo
        {
            set { _Fil_fecha_salida_modo = value; }
            get { return _Fil_fecha_salida_modo; }
	    }
	    public DateTime vFil_fecha_salida
        {
            set { _vFil_fecha_salida = value; }
            get { return _vFil_fecha_salida; }
	    }
        public DateTime vFil_fecha_salida2
        {
            set { _vFil_fecha_salida2 = value; }
            get { return _vFil_fecha_salida2; }
        }
	    public Boolean Fil_fecha_nac
        {
            set { _Fil_fecha_nac = value; }
            get { return _Fil_fecha_nac; }
        }
        public int Fil_fecha_nac_modo
        {
            set { _Fil_fecha_nac_modo = value; }
            get { return _Fil_fecha_nac_modo; }
	    }
	    public DateTime vFil_fecha_nac
        {
            set { _vFil_fecha_nac = value; }
            get { return _vFil_fecha_nac; }
	    }
        public DateTime vFil_fecha_nac2
        {
            set { _vFil_fecha_nac2 = value; }
            get { return _vFil_fecha_nac2; }
        }
	    public Boolean Fil_id_cont
        {
            set { _Fil_id_cont = value; }
            get { return _Fil_id_cont; }
	    }
	    public int vFil_id_cont
        {
            set { _vFil_id_cont = value; }
            get { return _vFil_id_cont; }
	    }
	    public Boolean Fil_id_naci
        {
            set { _Fil_id_naci = value; }
            get { return _Fil_id_naci; }
	    }
	    public int vFil_id_naci
        {
            set { _vFil_id_naci = value; }
            get { return _vFil_id_naci; }
	    }
	    public Boolean Fil_id_ralo
        {
            set { _Fil_id_ralo = value; }
            get { return _Fil_id_ralo; }
	    }
	    public int vFil_id_ralo
        {
            set { _vFil_id_ralo = value; }
            get { return _vFil_id_ralo; }
	    }
	    public Boolean Fil_id_vuel
        {
            set { _Fil_id_vuel = value; }
            get { return _Fil_id_vuel; }
	    }
	    public int vFil_id_vuel
        {
            set { _vFil_id_vuel = value; }
            get { return _vFil_id_vuel; }
	    }
	    public Boolean Fil_id_grup
        {
            set { _Fil_id_grup = value; }
            get { return _Fil_id_grup; }
	    }
	    public int vFil_id_grup
        {
            set { _vFil_id_grup = value; }
            get { return _vFil_id_grup; }
	    }
	    public Boolean Fil_credito
        {
            set { _Fil_credito = value; }
            get { return _Fil_credito; }
	    }
	    public Boolean vFil_credito
        {
            set { _vFil_credito = value; }
            get { return _vFil_credito; }
	    }
	    public Boolean Fil_vip
        {
            set { _Fil_vip = value; }
            get { return _Fil_vip; }
	    }
	    public Boolean vFil_vip
        {
            set { _vFil_vip = value; }
            get { return _vFil_vip; }
	    }
	    public Boolean Fil_reserva
        {
            set { _Fil_reserva = value; }
            get { return _Fil_reserva; }
	    }
	    public Boolean vFil_reserva
        {
            set { _vFil_reserva = value; }
            get { return _vFil_reserva; }
	    }
	    public Boolean Fil_rooming
        {
            set { _Fil_rooming = value; }
            get { return _Fil_rooming; }
	    }
	    public Boolean vFil_rooming
        {
            set { _vFil_rooming = value; }
            get { return _vFil_rooming; }
	    }
	    public Boolean Fil_piso
        {
            set { _Fil_piso = value; }
            get { return _Fil_piso; }
	    }
	    /// <summary>
	    /// Returns null if vFil_piso was never assigned after the empty constructor.
	    /// </summary>
	    public String vFil_piso
        {
            set { _vFil_piso = value; }
            get { return _vFil_piso; }
	    }
        public Boolean Fil_nombre
        {
            set { _Fil_nombre = value; }
            get { return _Fil_nombre; }
        }
        public String vFil_nombre
        {
            set { _vFil_nombre = value; }
            get { return _vFil_nombre; }
        }
	    public Boolean Fil_referencia
        {
            set { _Fil_referencia = value; }
            get { return _Fil_referencia; }
	    }
	    /// <summary>
	    /// Last property; like the other strings, it returns whatever reference was assigned, null
	    /// included.
	    /// </summary>
	    public String vFil_referencia
        {
            set { _vFil_referencia = value; }
            get { return _vFil_referencia; }
        }

        #endregion
    }
}
