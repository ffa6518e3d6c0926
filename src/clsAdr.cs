using System;
using System.Windows.Forms;
using ppsGrid;

namespace grdDemo.frm
{
	/// <summary>
	/// One address of frmAdr: the values of its thirteen fields. A grid row shows it and keeps
	/// it in its Tag; tblAdr.dat holds it serialized.
	/// </summary>
	[Serializable]
	public class clsAdr : ICloneable
	{
		public string Vorname="", Nachname="", Mittelfeld="", Strasse="", PLZ="", Stadt="", Postfach="";
		public string Telefon="", Fax="", Mobil="", Internet="", EMail="";
		public DateTime Geburtstag;

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Takes the values from the form's fields.
		/// </summary>
		public void Modify(frmAdr frm)
		{
			Vorname=frm.txtVorname.Text;
			Nachname=frm.txtNachname.Text;
			Mittelfeld=frm.txtMittelfeld.Text;
			Strasse=frm.txtStrasse.Text;
			PLZ=frm.txtPLZ.Text;
			Stadt=frm.txtStadt.Text;
			Postfach=frm.txtPostfach.Text;
			Telefon=frm.txtTelefon.Text;
			Fax=frm.txtFax.Text;
			Mobil=frm.txtMobil.Text;
			Internet=frm.txtInternet.Text;
			EMail=frm.txtEmail.Text;
			Geburtstag=frm.dteGeburtstag.Value;
		}

		/// <summary>
		/// Writes the values into the row's columns and keeps this address in the row's Tag.
		/// </summary>
		public void Display(Grid grid, int row)
		{
			grid["colVorname",row].Value=Vorname;
			grid["colNachname",row].Value=Nachname;
			grid["colMittelfeld",row].Value=Mittelfeld;
			grid["colStrasse",row].Value=Strasse;
			grid["colPLZ",row].Value=PLZ;
			grid["colStadt",row].Value=Stadt;
			grid["colPostfach",row].Value=Postfach;
			grid["colTelefon",row].Value=Telefon;
			grid["colFax",row].Value=Fax;
			grid["colMobil",row].Value=Mobil;
			grid["colInternet",row].Value=Internet;
			grid["colEMail",row].Value=EMail;
			grid["colGeburtstag",row].Value=Geburtstag;
			grid.Rows[row].Tag=this;
		}

		/// <summary>
		/// Writes the values into the form's fields; an empty address empties them. The date
		/// is kept between the picker's MinDate and MaxDate.
		/// </summary>
		public void Display(frmAdr frm)
		{
			frm.txtVorname.Text=Vorname;
			frm.txtNachname.Text=Nachname;
			frm.txtMittelfeld.Text=Mittelfeld;
			frm.txtStrasse.Text=Strasse;
			frm.txtPLZ.Text=PLZ;
			frm.txtStadt.Text=Stadt;
			frm.txtPostfach.Text=Postfach;
			frm.txtTelefon.Text=Telefon;
			frm.txtFax.Text=Fax;
			frm.txtMobil.Text=Mobil;
			frm.txtInternet.Text=Internet;
			frm.txtEmail.Text=EMail;
			DateTimePicker dte=frm.dteGeburtstag;
			dte.Value=Geburtstag<dte.MinDate ? dte.MinDate : Geburtstag>dte.MaxDate ? dte.MaxDate : Geburtstag;
		}
	}
}
