using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Parameter;
using LoadIdentificationAddIn.Exceptions;

namespace LoadIdentificationAddIn.Communication
{
	/// <summary>
	/// Hat Verbindung zum Device. Klasse stellt nötige Kommunikationsfunktionen (bzw. jene für Parameter) zur Verfügung.
	/// </summary>
	public class Communicator
	{
		ITracing Tracer;
		IParameterManager ParamManager;
		IGciManager GciManager;

		/// <summary>
		/// Eigenschaft "Device", mit dem kommuniziert wird.
		/// </summary>
		/// <seealso cref="Lanrovel.Model.Device.IDevice"/>
		public IDevice Device { get; internal set; }

		/// <summary>
		/// Initialisiert die Communication für die Kommunikation mit einem Device.
		/// </summary>
		public Communicator()
		{
			// Tracer and both services are taken from SystemManager once, so each instance keeps
			// the services present at construction.
			Tracer = SystemManager.GetTracing(this);
			ParamManager = SystemManager.GetService<IParameterManager>();
			GciManager = SystemManager.GetService<IGciManager>();
		}

		/// <summary>
		/// Erstellt ein Parameter-Object mit der Addresse und Subaddresse.
		/// </summary>
		/// <param name="address">Code-Addresse oder Index-Addresse.</param>
		/// <param name="subAddress">Sub-Addresse des Parameters.</param>
		/// <param name="isIndex">Ob es mit  "true" einen Index-Parameter, bzw. mit "false" einen Code-Parameter jenen Parameter darstellt</param>
		/// <returns>Gibt ein Object jener angefragten Art, wie in isIndex erwähnt, zurück.</returns>
		public IParameter InitialiseParam(int address, int subAddress, bool isIndex)
		{
			ParameterId param;
			if (isIndex)
				param = new IndexId(address, subAddress);
			else
				param = new CodeId(address, subAddress);

			// Device must be set before this call, since the parameter is resolved against the
			// current device.
			return ParamManager.GetParameter(this.Device, param);
		}

		/// <summary>
		/// Eine Generische IParameter-Funktion für Read(). Funktioniert mit Parametern von ParamManager.Read().
		/// Dazu kann aber auch GetParam(int address, int subAddress, bool isIndex) verwendet werden!
		/// </summary>
		/// <param name="param">IParameter-Object für Datenzugriff. Siehe InitialiseParam.</param>
		/// <returns>Gibt das Ergebnis des Parameter-Lesens zurück.</returns>
		public IParameterResult GetParam(IParameter param)
		{
			// A null parameter is rejected before any device access, and read errors come back as
			// ParamReadException instead of a result with HasError set.
			if (param == null)
				throw new ParamReadException("Parameter is null!");

			IParameterResult result = ParamManager.Read(param);

			Tracer.Debug("I just read " + result.ToString());

			// Callers only ever receive results without errors.
			if (result.HasError)
				throw new ParamReadException(result.Error.ToString());

			return result;
		}

		/// <summary>
		/// Eine vereinfachte generische IParameter-Funktion für Read(). Funktioniert mit Parametern von ParamManager.Read(). Vereinigt InitialiseParam und ParamManager.Read().
		/// </summary>
		/// <param name="address">Code-Addresse oder Index-Addresse.</param>
		/// <param name="subAddress">Sub-Addresse des Parameters.</param>
		/// <param name="isIndex">Ob es mit  "true" einen Index-Parameter, bzw. mit "false" einen Code-Parameter jenen Parameter darstellt</param>
		/// <returns></returns>
		public IParameterResult GetParam(int address, int subAddress, bool isIndex)
		{
			IParameter param = this.InitialiseParam(address, subAddress, isIndex);
			return GetParam(param);
		}

		/// <summary>
		/// Eine generische IParameter-Funktion zum Schreiben der Parameterdaten.
		/// </summary>
		/// <param name="param">IParameter-Object für Datenzugriff. Siehe InitialiseParam.</param>
		/// <param name="data">Daten zum Schreiben</param>
		/// <returns>Gibt ein Ergebnis für das Parameter-Schreiben zurück.</returns>
		public IParameterResult SetParam(IParameter param, object data)
		{
			if (param == null)
				throw new ParamWriteException("Parameter is null!");

			char[] delimiters = new char[] { ',', '.' };
			string input = data.ToString();
			var s = data.ToString();

			string[] parameterDoubleValue;

			//If the type of the parameter is not a floating point number,
			//remove everything behind the decimal symble
			var parameterType = param.ValueDataType;

			// For any type other than Double or Single, only the part before the first ',' or '.'
			// is kept, so "12.7" or "12,7" is written as 12 with no rounding.
			if (parameterType.FullName != "System.Double" && parameterType.FullName != "System.Single")
			{
				parameterDoubleValue = input.Split(delimiters, 2);
				var cleanString = parameterDoubleValue[0];
				s = string.Copy(cleanString);
			}

			// Parse errors are not checked here; parseResult.Value is passed on as returned.
			IParseResult parseResult = ParamManager.Parse(param, s);

			IParameterValue paramValue = parseResult.Value;

			// Clamping applies only when the parameter option is an ILinearValue; other options go
			// to Write unchanged.
			ILinearValue linearValue = param.Option as ILinearValue;

			if (linearValue != null)
			{
				// The parsed value is clamped to the parameter's limits instead of being rejected,
				// so an out-of-range request writes the nearest limit and raises no error.
				if (paramValue.Compare(linearValue.HighLimit) > 0)
					paramValue = linearValue.HighLimit;
				if (paramValue.Compare(linearValue.LowLimit) < 0)
					paramValue = linearValue.LowLimit;
			}

			IParameterResult result = ParamManager.Write(paramValue);

			Tracer.Debug("I just wrote: " + result.ToString());

			// Write errors surface as ParamWriteException, after the result has been traced.
			if (result.HasError)
				throw new ParamWriteException(result.Error.ToString());

			return result;
		}

		/// <summary>
		/// Eine vereinfachte generische IParameter-Funktion für Write(). Funktioniert mit Parametern von ParamManager.Write(). Vereinigt InitialiseParam und ParamManager.Write().
		/// </summary>
		/// <param name="address">Code-Addresse oder Index-Addresse.</param>
		/// <param name="subAddress">Sub-Addresse des Parameters.</param>
		/// <param name="isIndex">Ob es mit  "true" einen Index-Parameter, bzw. mit "false" einen Code-Parameter jenen Parameter darstellt</param>
		/// <param name="data">Daten zum Schreiben</param>
		/// <returns></returns>
		public IParameterResult SetParam(int address, int subAddress, bool isIndex, object data)
		{
			IParameter param = InitialiseParam(address, subAddress, isIndex);
			return SetParam(param, data);
		}

		/// <summary>
		/// Überträgt ein File vom Umrichter.
		/// </summary>
		/// <param name="filename">Dateiname</param>
		/// <returns>Byte-Array</returns>
		public byte[] GetFile(string filename)
		{
			IGciConnection connection = GciManager.GetGciConnection(Device);

			MemoryStream writer = new MemoryStream();

			bool result = GciManager.ReadFile(connection, filename, new BinaryWriter(writer));

			// A failed transfer throws FileReadException rather than returning a partial or empty
			// array.
			if (!result)
				throw new FileReadException();



			//Den gesammten Buffer schreiben!
			writer.Capacity = (int)writer.Length;

			//Bytearray für XML-Serialization/Visualisierung
			return writer.GetBuffer();
		}

		/// <summary>
		/// Überträgt ein File zum Umrichter.
		/// </summary>
		/// <param name="filename">Dateiname</param>
		/// <param name="data">Daten zum Schreiben</param>
		public void SetFile(string filename, byte[] data)
		{
			MemoryStream writer = new MemoryStream(data);

			// The length passed is the full array length, so all of data is sent.
			bool result = GciManager.WriteFile(GciManager.GetGciConnection(Device), filename, new BinaryReader(writer), (uint)data.Length);

			// A failed transfer throws FileWriteException.
			if (!result)
				throw new FileWriteException();
		}
	}
}
