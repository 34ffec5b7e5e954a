/*
 * Defines the value sets used when an invoice document is written to or read from XML with
 * System.Xml.Serialization: payment form, currency, country, payment-chain type, voucher type and
 * the intended use of the invoice. Where a member carries XmlEnumAttribute, the serializer writes
 * that string instead of the member name, so the XML code and the C# identifier can differ.
 * Members without it are written by name. DescriptionAttribute holds a readable Spanish label
 * beside each code. The enums hold no state and no methods, so their behavior comes only from
 * their attributes and member order.
 */
namespace welviza.engine.sat.v33.catalogos {
    using System.Xml.Serialization;

    /// <summary>
    /// Forma de pago
    /// </summary>
	public enum e_FormaPago {
		
		/// <summary>
		/// The underlying integers are a running index from 0 and do not match the XML codes. For
		/// example, Item08 is 6 and Item12 is 7, because codes 07 and 09–11 are absent. Casting or
		/// storing the integer therefore never yields the code; the XmlEnum string does. Inserting
		/// a member in the middle shifts every later integer, which changes the meaning of any
		/// value already saved as a number.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("Efectivo")]
		[System.Xml.Serialization.XmlEnumAttribute("01")]
		Item01 = 0,
		
		[System.ComponentModel.DescriptionAttribute("Cheque nominativo")]
		[System.Xml.Serialization.XmlEnumAttribute("02")]
		Item02 = 1,
		
		[System.ComponentModel.DescriptionAttribute("Transferencia electrónica de fondos")]
		[System.Xml.Serialization.XmlEnumAttribute("03")]
		Item03 = 2,
		
		[System.ComponentModel.DescriptionAttribute("Tarjeta de crédito")]
		[System.Xml.Serialization.XmlEnumAttribute("04")]
		Item04 = 3,
		
		[System.ComponentModel.DescriptionAttribute("Monedero electrónico")]
		[System.Xml.Serialization.XmlEnumAttribute("05")]
		Item05 = 4,
		
		[System.ComponentModel.DescriptionAttribute("Dinero electrónico")]
		[System.Xml.Serialization.XmlEnumAttribute("06")]
		Item06 = 5,
		
		/// <summary>
		/// The code jumps from 06 to 08. The member name follows the code, not the integer, so
		/// Item08 sits at position 6.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("Vales de despensa")]
		[System.Xml.Serialization.XmlEnumAttribute("08")]
		Item08 = 6,
		
		[System.ComponentModel.DescriptionAttribute("Dación en pago")]
		[System.Xml.Serialization.XmlEnumAttribute("12")]
		Item12 = 7,
		
		[System.ComponentModel.DescriptionAttribute("Pago por subrogación")]
		[System.Xml.Serialization.XmlEnumAttribute("13")]
		Item13 = 8,
		
		[System.ComponentModel.DescriptionAttribute("Pago por consignación")]
		[System.Xml.Serialization.XmlEnumAttribute("14")]
		Item14 = 9,
		
		[System.ComponentModel.DescriptionAttribute("Condonación")]
		[System.Xml.Serialization.XmlEnumAttribute("15")]
		Item15 = 10,
		
		[System.ComponentModel.DescriptionAttribute("Compensación")]
		[System.Xml.Serialization.XmlEnumAttribute("17")]
		Item17 = 11,
		
		[System.ComponentModel.DescriptionAttribute("Novación")]
		[System.Xml.Serialization.XmlEnumAttribute("23")]
		Item23 = 12,
		
		[System.ComponentModel.DescriptionAttribute("Confusión")]
		[System.Xml.Serialization.XmlEnumAttribute("24")]
		Item24 = 13,
		
		[System.ComponentModel.DescriptionAttribute("Remisión de deuda")]
		[System.Xml.Serialization.XmlEnumAttribute("25")]
		Item25 = 14,
		
		[System.ComponentModel.DescriptionAttribute("Prescripción o caducidad")]
		[System.Xml.Serialization.XmlEnumAttribute("26")]
		Item26 = 15,
		
		[System.ComponentModel.DescriptionAttribute("A satisfacción del acreedor")]
		[System.Xml.Serialization.XmlEnumAttribute("27")]
		Item27 = 16,
		
		[System.ComponentModel.DescriptionAttribute("Tarjeta de débito")]
		[System.Xml.Serialization.XmlEnumAttribute("28")]
		Item28 = 17,
		
		[System.ComponentModel.DescriptionAttribute("Tarjeta de servicios")]
		[System.Xml.Serialization.XmlEnumAttribute("29")]
		Item29 = 18,
		
		[System.ComponentModel.DescriptionAttribute("Aplicación de anticipos")]
		[System.Xml.Serialization.XmlEnumAttribute("30")]
		Item30 = 19,
		
		[System.ComponentModel.DescriptionAttribute("Intermediario pagos")]
		[System.Xml.Serialization.XmlEnumAttribute("31")]
		Item31 = 20,
		
		/// <summary>
		/// This is the only code outside the 01–31 run. Its integer is 21, one past Item31.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("Por definir")]
		[System.Xml.Serialization.XmlEnumAttribute("99")]
		Item99 = 21,
	}
	
	/// <summary>
	/// There is no XmlEnum attribute here, so the serializer writes "MXN", "USD" or "EUR" exactly
	/// as named, and renaming a member changes the XML. Only these three currencies can be read.
	/// XmlSerializer rejects any other value in incoming XML with an exception. MXN is 0, so it is
	/// the value of an unset field.
	/// </summary>
	public enum e_Moneda {
		
		MXN,
		
		USD,
		
		EUR,
	}
	
	/// <summary>
	/// The member name is the XML code here too. CAN, not MEX, is 0 and so is the default.
	/// </summary>
	public enum e_Pais {
		
		CAN,
		
		USA,
		
		MEX,
	}

    /// <summary>
    /// Tipo de cadena de pago 
    /// </summary>
	public enum e_TCP {
		
		/// <summary>
		/// This is the single member and its value is 0. So default(e_TCP) already equals Item01
		/// and serializes as "01".
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("SPEI")]
		[System.Xml.Serialization.XmlEnumAttribute("01")]
		Item01,
	}
	
	public enum e_TipoDeComprobante {
		
		I,
		
		E,
		
		T,
		
		N,
		
		P,
	}

    /// <summary>
    /// Uso del CFDI
    /// </summary>
	public enum e_UsoCFDI {
		
		[System.ComponentModel.DescriptionAttribute("Adquisición de mercancias")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Adquisición de mercancias")]
		[System.Xml.Serialization.XmlEnumAttribute("G01")]
		G01,
		
		[System.ComponentModel.DescriptionAttribute("Devoluciones, descuentos o bonificaciones")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Devoluciones, descuentos o bonificaciones")]
		[System.Xml.Serialization.XmlEnumAttribute("G02")]
		G02,
		
		[System.ComponentModel.DescriptionAttribute("Gastos en general")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Gastos en general")]
		[System.Xml.Serialization.XmlEnumAttribute("G03")]
		G03,
		
		[System.ComponentModel.DescriptionAttribute("Construcciones")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Construcciones")]
		[System.Xml.Serialization.XmlEnumAttribute("I01")]
		I01,
		
		[System.ComponentModel.DescriptionAttribute("Mobilario y equipo de oficina por inversiones")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Mobilario y equipo de oficina por inversiones")]
		[System.Xml.Serialization.XmlEnumAttribute("I02")]
		I02,
		
		[System.ComponentModel.DescriptionAttribute("Equipo de transporte")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Equipo de transporte")]
		[System.Xml.Serialization.XmlEnumAttribute("I03")]
		I03,
		
		[System.ComponentModel.DescriptionAttribute("Equipo de computo y accesorios")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Equipo de computo y accesorios")]
		[System.Xml.Serialization.XmlEnumAttribute("I04")]
		I04,
		
		[System.ComponentModel.DescriptionAttribute("Dados, troqueles, moldes, matrices y herramental")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Dados, troqueles, moldes, matrices y herramental")]
		[System.Xml.Serialization.XmlEnumAttribute("I05")]
		I05,
		
		[System.ComponentModel.DescriptionAttribute("Comunicaciones telefónicas")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Comunicaciones telefónicas")]
		[System.Xml.Serialization.XmlEnumAttribute("I06")]
		I06,
		
		[System.ComponentModel.DescriptionAttribute("Comunicaciones satelitales")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Comunicaciones satelitales")]
		[System.Xml.Serialization.XmlEnumAttribute("I07")]
		I07,
		
		[System.ComponentModel.DescriptionAttribute("Otra maquinaria y equipo")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Otra maquinaria y equipo")]
		[System.Xml.Serialization.XmlEnumAttribute("I08")]
		I08,
		
		/// <summary>
		/// D01 through D10 are the only members tagged EmisorType.Fisica. Code that selects members
		/// by that argument gets exactly these ten, with integers 11 to 20.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("Honorarios médicos, dentales y gastos hospitalarios")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Honorarios médicos, dentales y gastos hospitalarios")]
		[System.Xml.Serialization.XmlEnumAttribute("D01")]
		D01,
		
		[System.ComponentModel.DescriptionAttribute("Gastos médicos por incapacidad o discapacidad")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Gastos médicos por incapacidad o discapacidad")]
		[System.Xml.Serialization.XmlEnumAttribute("D02")]
		D02,
		
		[System.ComponentModel.DescriptionAttribute("Gastos funerales")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Gastos funerales")]
		[System.Xml.Serialization.XmlEnumAttribute("D03")]
		D03,
		
		[System.ComponentModel.DescriptionAttribute("Donativos")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Donativos")]
		[System.Xml.Serialization.XmlEnumAttribute("D04")]
		D04,
		
		[System.ComponentModel.DescriptionAttribute("Intereses reales efectivamente pagados por créditos hipotecarios (casa habitación)")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Intereses reales efectivamente pagados por créditos hipotecarios (casa habitación)")]
		[System.Xml.Serialization.XmlEnumAttribute("D05")]
		D05,
		
		[System.ComponentModel.DescriptionAttribute("Aportaciones voluntarias al SAR")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Aportaciones voluntarias al SAR")]
		[System.Xml.Serialization.XmlEnumAttribute("D06")]
		D06,
		
		[System.ComponentModel.DescriptionAttribute("Primas por seguros de gastos médicos")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Primas por seguros de gastos médicos")]
		[System.Xml.Serialization.XmlEnumAttribute("D07")]
		D07,
		
		[System.ComponentModel.DescriptionAttribute("Gastos de transportación escolar obligatoria")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Gastos de transportación escolar obligatoria")]
		[System.Xml.Serialization.XmlEnumAttribute("D08")]
		D08,
		
		[System.ComponentModel.DescriptionAttribute("Depósitos en cuentas para el ahorro, primas que tengan como base planes de pensiones")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Depósitos en cuentas para el ahorro, primas que tengan como base planes de pensiones")]
		[System.Xml.Serialization.XmlEnumAttribute("D09")]
		D09,
		
		[System.ComponentModel.DescriptionAttribute("Pagos por servicios educativos (colegiaturas)")]
		[EmisorTypeAttribute(EmisorType.Fisica, "Pagos por servicios educativos (colegiaturas)")]
		[System.Xml.Serialization.XmlEnumAttribute("D10")]
		D10,
		
		[System.ComponentModel.DescriptionAttribute("Por definir")]
		[EmisorTypeAttribute(EmisorType.Ambos, "Por definir")]
		[System.Xml.Serialization.XmlEnumAttribute("P01")]
		P01,
	}
}
