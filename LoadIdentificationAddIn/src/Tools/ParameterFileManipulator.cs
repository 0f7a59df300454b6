using DorsaVo;
using LoadIdentificationAddIn.ContainerClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LoadIdentificationAddIn.Tools {
  /// <summary>
  /// Diese Klasse bietet die Funktionalität, um das Betriebs-System und das Anwendungs-System
  /// aus zwei Parameterdateien zu einer einzigen Parameterdatei zusammenzufügen.
  /// Wichtig: Die Datenstruktur der Dateien muss für diese Funktionalität angepasst sein.
  /// Die Datenstruktur entspricht der Definition für i900-Applikationen, bei denen der Anwendung ein
  /// "freier Parameterbereich" von Index 3000 bis 12999 zugewiesen ist.
  /// </summary>
  public static class ParameterFileManipulator {

    /// <summary>
    /// Beginn des "freien Parameterbereiches"
    /// </summary>
    private const int _ApplicationDataStart = 3000;
    /// <summary>
    /// Ende des "freien Parameterbereiches"
    /// </summary>
    private const int _ApplicationDataEnd = 12999;
    /// <summary>
    /// 4 Bytes für die Prüfsumme
    /// </summary>
    private const int _CrcSize = 4;
    
    /// <summary>
    /// Diese Methode führt das Zusammenfügen der beiden Parameterdateien durch
    /// </summary>
    /// <param name="bodyFile">Datei mit den Body-Daten</param>
    /// <param name="applicationFile">Datei mit den Applikationsdaten</param>
    /// <returns>Zusammengefasstes Parameterdatei</returns>
    public static byte[] MergeParameterFiles(byte[] bodyFile/* e.g. '9300.gdc' */, byte[] applicationFile /* e.g. 'PID_Drehzahlregelung.gdc' */) {
      // Ermittlung des Anfangs der Parameterdaten
      int nActualBodyData = GetDataStartAddress(bodyFile);
      int nActualApplicationData = GetDataStartAddress(applicationFile);

      // Extrahieren der führenden Bytes (Keine Applikationsdaten)
      byte[] bodyParamsLeading = ExtractLeadingData(bodyFile, nActualBodyData);

      // Extrahieren hinterher kommenden Body-Daten
      byte[] bodyParamsTrailing = ExtractTrailingData(bodyFile, nActualBodyData);

      // Extrahieren der Applikationsdaten
      byte[] applicationParams = ExtractApplicationData(applicationFile, nActualApplicationData);

      // Parametersatz-Headerdatenblock und => Applikationsdatenblock laden
      byte[] mergedFile = new byte[bodyParamsLeading.Length + applicationParams.Length + bodyParamsTrailing.Length];
      bodyParamsLeading.CopyTo(mergedFile, 0);  
      applicationParams.CopyTo(mergedFile, bodyParamsLeading.Length);
      bodyParamsTrailing.CopyTo(mergedFile, bodyParamsLeading.Length + applicationParams.Length);

      // Korrektur des Headerblocks (FileSize)
      CorrectHeader(mergedFile);

      // Berechne CRC
      byte[] mergedFileWithCrc = new byte[mergedFile.Length + _CrcSize];
      mergedFile.CopyTo(mergedFileWithCrc, 0);
      // The CRC is appended in the platform byte order of BitConverter.
      byte[] chksum = BitConverter.GetBytes(Checksum.GetCRCChecksum(mergedFile));
      chksum.CopyTo(mergedFileWithCrc, mergedFile.Length);

      // Ergebnis zurück geben
      return mergedFileWithCrc;
    }
    
    /// <summary>
    /// Diese Methode führt die Korrektur des Dateiheaders durch.
    /// </summary>
    /// <param name="file">Die zu korrigierende Datei</param>
    private static void CorrectHeader(byte[] file) {
      int idx = 4;
      // 1) FileSize auf Wert von Parameterdateiende abzüglich Position des letzten Parameters setzen
      int sourceFileSize = (int)BitConverter.ToUInt32(file, idx);
      idx = 8;
      int lastParamSize = BitConverter.ToUInt16(file, idx);
      // The stored size is the file length minus the 16-bit value at offset 8.
      int destFileSize = file.Length - lastParamSize;
      byte[] destFileSizeBytes = BitConverter.GetBytes(destFileSize);
      idx = 4;
      foreach (byte b in destFileSizeBytes)
          file[idx++] = b;


    }

    /// <summary>
    /// Diese Methode liefert die Byteposition des ersten Parameters innerhalb einer Parameterdatei
    /// </summary>
    /// <param name="file">Parameterdatei</param>
    /// <returns>Byteposition des ersten Parameters</returns>
    private static int GetDataStartAddress(byte[] file) {
      int idx = 0;
      idx += 2;                   // SourceDeviceType
      idx += 2;                   // SystemBlock
      idx += 4;                   // SourceDeviceType

      // Offset 8 holds a 16-bit start offset of the first parameter record.
      int startAddress = BitConverter.ToUInt16(file, idx);
      return startAddress;
    }

    /// <summary>
    /// Diese Methode extrahiert die Parameter bis vor dem Applikations-Datenbereich 
    /// </summary>
    /// <param name="file">Die Bytes der Parameterdatei</param>
    /// <param name="dataStartAddress">Startwert der Parameterdaten</param>
    /// <returns>Die Bytes, die in die neue Datei übernommen werden sollen.</returns>
    private static byte[] ExtractLeadingData(byte[] file, int dataStartAddress) {
      byte[] ret;
      int idx = dataStartAddress;
      ParameterFileEntry entry = new ParameterFileEntry();

      // Each record is a 2-byte length, a 2-byte index, a 2-byte subindex, then the data; the sum
      // of the lengths must stay inside the file.
      do {
        // 2 Byte Datenlänge (in Bytes)
        entry.DataLength = BitConverter.ToUInt16(file, idx); 
        idx += 2;
        
        // 2 Byte Parameter-ID
        entry.Index = BitConverter.ToUInt16(file, idx); 
        idx += 2;

        // Beim ersten Parameter im Applikationsdatenbereich vor dessen Beginn stoppen
        if (entry.Index >= _ApplicationDataStart) {
          idx -= 4;
          break;
        }
        
        // 2 Byte Subindex
        idx += 2;
        
        // Datenbytes überspringen
        idx += entry.DataLength;
      } while (entry.Index < _ApplicationDataStart);

      // Befülle Ausgabebytearray
      ret = new byte[idx];
      for (int i = 0; i < ret.Length; i++)
        ret[i] = file[i];

      return ret;
    }

    /// <summary>
    /// Diese Methode extrahiert die Parameter nach dem Applikations-Datenbereich 
    /// </summary>
    /// <param name="file">Die Bytes der Parameterdatei</param>
    /// <param name="dataStartAddress">Startwert der Parameterdaten</param>
    /// <returns>Die Bytes, die in die neue Datei übernommen werden sollen.</returns>
    private static byte[] ExtractTrailingData(byte[] file, int dataStartAddress) {
      byte[] ret;
      int idx = dataStartAddress;
      int fileLength = file.Length;
      int trailingAddress = 0;
      ParameterFileEntry entry = new ParameterFileEntry();

      do {
        // 2 Byte Datenlänge (in Bytes)
        entry.DataLength = BitConverter.ToUInt16(file, idx);
        idx += 2;
        
        // 2 Byte Parameter-ID
        entry.Index = BitConverter.ToUInt16(file, idx); 
        idx += 2;
        
        // 2 Byte Subindex
        idx += 2;
        
        // Datenbytes überspringen
        idx += entry.DataLength;

        // Wenn Ende des unten benötigten Datenbereichs erreicht, Position speichern und Schleife beenden
        if (entry.Index > _ApplicationDataEnd) {
          trailingAddress = idx - entry.DataLength - 6;
          break;
        }

      } while (idx < fileLength - _CrcSize);

      // Befülle Ausgabebytearray
      // Korrektur des vorhandenen CRC, da er im Anschluss wieder angebracht wird
      ret = new byte[fileLength - _CrcSize - trailingAddress];
      idx = trailingAddress;
      for (; idx < fileLength - _CrcSize; idx++)
        ret[idx - trailingAddress] = file[idx];

      return ret;
    }

    /// <summary>
    /// Diese Methode extrahiert die Parameter im Applikations-Datenbereich 
    /// </summary>
    /// <param name="file">Die Bytes der Parameterdatei</param>
    /// <param name="dataStartAddress">Startwert der Parameterdaten</param>
    /// <returns>Die Bytes, die in die neue Datei übernommen werden sollen.</returns>
    private static byte[] ExtractApplicationData(byte[] file, int dataStartAddress) {
      byte[] ret;
      int idx = dataStartAddress;
      int fileLength = file.Length;
      int applicationStartAddress = 0;
      int applicationEndAddress = 0;

      ParameterFileEntry entry = new ParameterFileEntry();

      do {
        // 2 Byte Datenlänge (in Bytes)
        entry.DataLength = BitConverter.ToUInt16(file, idx);
        idx += 2;
  
        // 2 Byte Parameter-ID
        entry.Index = BitConverter.ToUInt16(file, idx);
        idx += 2;
        
        // 2 Byte Subindex
        idx += 2;
        
        // Datenbytes überspringen
        idx += entry.DataLength;

        // Vor dem Applikationsdatenbereich vorhandene Parameter überspringen
        if ((entry.Index >= _ApplicationDataStart) 
          && (applicationStartAddress == 0))
          applicationStartAddress = idx - entry.DataLength - 6;

        // Im Applikationsdatenbereich vorhandene Parameter überspringen
        if ((entry.Index > _ApplicationDataEnd)
          && (applicationEndAddress == 0))
          applicationEndAddress = idx - entry.DataLength - 6;
      } while (idx < fileLength - _CrcSize);

      // Befülle Ausgabebytearray
      ret = new byte[applicationEndAddress - applicationStartAddress];
      idx = applicationStartAddress;
      for (; idx < applicationEndAddress; idx++)
        ret[idx - applicationStartAddress] = file[idx];

      return ret;
    }
 
  }
}
