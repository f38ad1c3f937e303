using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using DorteVel.Util.Common.Config;
using DorteVel.Util.Common.Control;
using Trident;

namespace DorteVel.FrequencyFile_Area
{
    /// <summary>
    /// The frequency file of one network: its network id, its version and its sites with their
    /// repeater channels. Saved as a .tfn file by EncodeForOTA and read back by
    /// DecodeFromSavedOTA.
    /// </summary>
    /// <remarks>
    /// .tfn layout, every number big-endian (MSB first):
    /// <code>
    /// header  (NETWORK_FREQ_FILE_HEADER_LENGTH = 4)  NetworkId u16, Version u16 [major:3][minor:3][build:10]
    /// site count                                   u8
    /// per site                                     SiteIndex u32, SiteId u8, BandWidth u8,
    ///                                              name length u8, name bytes (UTF-8),
    ///                                              channel count u8
    ///   per channel                                ChannelIndex u8, then the freq pair
    ///                                              (FREQ_PAIR_INFO_LENGTH = 9): TxFreq u32 Hz,
    ///                                              RxFreq u32 Hz, flags u8 (bit 7 IsCc, bits 0-3 ColorCode)
    /// CRC     (CRC_LENGTH = 4)                     u32, Form1.GetCrc32 of every byte before it
    /// </code>
    /// </remarks>
    [Serializable()]
    public class FrequencyFile : ICloneable
    {
        private ushort networkId;
        public ushort NetworkId
        {
            get { return networkId; }
            set { networkId = value; }
        }

        private int majorVer;
        private int minorVer;
        private int buildVer;

        /// <summary>
        /// Set when MajorVer, MinorVer or BuildVer is changed after the file was created or read,
        /// so the save asks for confirmation only when the version stayed the same.
        /// </summary>
        public bool isVersionDirty;

        public int MajorVer
        {
            get { return majorVer; }
            set
            {
                if (majorVer != value)
                    isVersionDirty = true;
                majorVer = value;
            }
        }

        public int MinorVer
        {
            get { return minorVer; }
            set
            {
                if (minorVer != value)
                    isVersionDirty = true;
                minorVer = value;
            }
        }

        public int BuildVer
        {
            get { return buildVer; }
            set
            {
                if (buildVer != value)
                    isVersionDirty = true;
                buildVer = value;
            }
        }

        /// <summary>
        /// The version packed into 16 bits: [Major Version: 3bits][Minor Version: 3bits][Build
        /// Number: 10bits]. Read from and written to MajorVer, MinorVer and BuildVer, so the two
        /// forms never disagree.
        /// </summary>
        public ushort Version
        {
            get
            {
                ushort val = (ushort)(buildVer & 0x03FF);
                val |= (ushort)((minorVer & 0x07) << 10);
                val |= (ushort)((majorVer & 0x07) << 13);
                return val;
            }
            set
            {
                MajorVer = (value >> 13) & 0x07;
                MinorVer = (value >> 10) & 0x07;
                BuildVer = value & 0x03FF;
            }
        }

        private List<FrSite> sites = new List<FrSite>();
        public List<FrSite> Sites
        {
            get { return sites; }
        }

        /// <summary>
        /// Network ids offered by the network screen's drop-down list.
        /// </summary>
        public List<ComboBoxItems> netFrItemList = new List<ComboBoxItems>();

        #region ICloneable メンバ

        public object Clone()
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(FrequencyFile));
            using (Stream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Position = 0;
                return serializer.ReadObject(stream);
            }
        }

        #endregion

        // ..........................................................................................................
        // ............ENCODE / DECODE (.tfn).........................................................
        // ..........................................................................................................

        /// <summary>
        /// Writes the whole file in the .tfn layout (see the class remarks) at the stream's
        /// position, CRC included.
        /// </summary>
        public void EncodeForOTA(MemoryStream ms)
        {
            MemoryStream body = new MemoryStream();

            // HEADER
            ByteShift.PutUShortInBuff(networkId, body, ProcType.BIG_ENDIAN);
            ByteShift.PutUShortInBuff(Version, body, ProcType.BIG_ENDIAN);

            // SITES
            body.WriteByte((byte)sites.Count);
            foreach (FrSite site in sites)
            {
                ByteShift.PutUIntInBuff((uint)site.SiteIndex, body, ProcType.BIG_ENDIAN);
                body.WriteByte(site.SiteId);
                body.WriteByte((byte)site.BandWidth);

                byte[] name = Encoding.UTF8.GetBytes(site.SiteName ?? "");
                int nameLen = Math.Min(name.Length, byte.MaxValue);
                body.WriteByte((byte)nameLen);
                body.Write(name, 0, nameLen);

                body.WriteByte((byte)site.Channels.Count);
                foreach (FrChannel channel in site.Channels)
                {
                    body.WriteByte(channel.ChannelIndex);
                    // FREQ PAIR INFO
                    ByteShift.PutUIntInBuff((uint)Math.Round(channel.TxFreq), body, ProcType.BIG_ENDIAN);
                    ByteShift.PutUIntInBuff((uint)Math.Round(channel.RxFreq), body, ProcType.BIG_ENDIAN);
                    body.WriteByte((byte)((channel.IsCc ? 0x80 : 0x00) | (channel.ColorCode & 0x0F)));
                }
            }

            // CRC
            byte[] bodyArray = body.ToArray();
            ms.Write(bodyArray, 0, bodyArray.Length);
            ByteShift.PutUIntInBuff(Form1.GetCrc32(bodyArray), ms, ProcType.BIG_ENDIAN);
        }

        /// <summary>
        /// Reads a file written by EncodeForOTA from the stream's position to its end. Returns
        /// false, and leaves this object unchanged, when the bytes are too short, the CRC does not
        /// match or the layout does not fill the bytes exactly (a damaged file).
        /// </summary>
        public bool DecodeFromSavedOTA(MemoryStream ms)
        {
            try
            {
                byte[] data = new byte[ms.Length - ms.Position];
                ms.Read(data, 0, data.Length);
                int bodyLen = data.Length - ComConfig.CRC_LENGTH;
                if (bodyLen < ComConfig.NETWORK_FREQ_FILE_HEADER_LENGTH + 1)
                {
                    ErrLg.Write("Frequency file too short: " + data.Length + " bytes");
                    return false;
                }

                byte[] body = new byte[bodyLen];
                Buffer.BlockCopy(data, 0, body, 0, bodyLen);
                uint fileCrc = ByteShift.GetUIntFromBuff(new MemoryStream(data, bodyLen, ComConfig.CRC_LENGTH), ProcType.BIG_ENDIAN);
                if (fileCrc != Form1.GetCrc32(body))
                {
                    ErrLg.Write("Frequency file CRC mismatch");
                    return false;
                }

                MemoryStream bs = new MemoryStream(body);
                ushort newNetworkId = ByteShift.GetUShortFromBuff(bs, ProcType.BIG_ENDIAN);
                ushort newVersion = ByteShift.GetUShortFromBuff(bs, ProcType.BIG_ENDIAN);

                List<FrSite> newSites = new List<FrSite>();
                int siteCount = ReadByte(bs);
                for (int s = 0; s < siteCount; s++)
                {
                    FrSite site = new FrSite();
                    site.SiteIndex = (int)ByteShift.GetUIntFromBuff(bs, ProcType.BIG_ENDIAN);
                    site.SiteId = ReadByte(bs);
                    site.BandWidth = (CommEnum.Bandwidth)ReadByte(bs);

                    int nameLen = ReadByte(bs);
                    byte[] name = new byte[nameLen];
                    if (bs.Read(name, 0, nameLen) != nameLen)
                        throw new EndOfStreamException();
                    site.SiteName = Encoding.UTF8.GetString(name);

                    int channelCount = ReadByte(bs);
                    for (int c = 0; c < channelCount; c++)
                    {
                        FrChannel channel = new FrChannel();
                        channel.ChannelIndex = ReadByte(bs);
                        // FREQ PAIR INFO
                        channel.TxFreq = ByteShift.GetUIntFromBuff(bs, ProcType.BIG_ENDIAN);
                        channel.RxFreq = ByteShift.GetUIntFromBuff(bs, ProcType.BIG_ENDIAN);
                        byte flags = ReadByte(bs);
                        channel.IsCc = (flags & 0x80) != 0;
                        channel.ColorCode = (byte)(flags & 0x0F);
                        site.Channels.Add(channel);
                    }
                    newSites.Add(site);
                }

                // Every byte before the CRC must belong to the layout.
                if (bs.Position != bs.Length)
                {
                    ErrLg.Write("Frequency file has " + (bs.Length - bs.Position) + " unexpected bytes");
                    return false;
                }

                networkId = newNetworkId;
                majorVer = (newVersion >> 13) & 0x07;
                minorVer = (newVersion >> 10) & 0x07;
                buildVer = newVersion & 0x03FF;
                isVersionDirty = false;
                sites = newSites;
                return true;
            }
            catch (Exception ex)
            {
                ErrLg.Write("Exception in frequency file DecodeFromSavedOTA :" + ex.ToString());
                Console.WriteLine("Exception in frequency file DecodeFromSavedOTA :" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// One byte from the stream; a stream that has ended is a damaged file.
        /// </summary>
        private static byte ReadByte(Stream s)
        {
            int b = s.ReadByte();
            if (b < 0)
                throw new EndOfStreamException();
            return (byte)b;
        }

        // ..........................................................................................................
        // ............COMPOSE XML.............................................................
        // ..........................................................................................................

        /// <summary>
        /// The file as readable XML, for the debug copy saved beside the .tfn. Returns an empty
        /// string if the document cannot be built.
        /// </summary>
        public String ComposeXml()
        {
            String xmlStr = "";

            try
            {
                XmlDocument xDoc = new XmlDocument();
                XmlElement xFrequencyFile = xDoc.CreateElement("Frequency_File");
                xDoc.AppendChild(xFrequencyFile);

                XmlElement xNetworkId = xDoc.CreateElement("Network_ID");
                xNetworkId.InnerText = networkId.ToString();
                xFrequencyFile.AppendChild(xNetworkId);

                XmlElement xMajor = xDoc.CreateElement("Major_Version");
                xMajor.InnerText = majorVer.ToString();
                xFrequencyFile.AppendChild(xMajor);

                XmlElement xMinor = xDoc.CreateElement("Minor_Version");
                xMinor.InnerText = minorVer.ToString();
                xFrequencyFile.AppendChild(xMinor);

                XmlElement xBuild = xDoc.CreateElement("Build_Version");
                xBuild.InnerText = buildVer.ToString();
                xFrequencyFile.AppendChild(xBuild);

                XmlElement xSites = xDoc.CreateElement("Sites");
                xFrequencyFile.AppendChild(xSites);
                foreach (FrSite site in sites)
                {
                    XmlElement xSite = xDoc.CreateElement("Site");
                    xSites.AppendChild(xSite);

                    XmlElement xSiteIndex = xDoc.CreateElement("Site_Index");
                    xSiteIndex.InnerText = site.SiteIndex.ToString();
                    xSite.AppendChild(xSiteIndex);

                    XmlElement xSiteName = xDoc.CreateElement("Site_Name");
                    xSiteName.InnerText = site.SiteName;
                    xSite.AppendChild(xSiteName);

                    XmlElement xSiteId = xDoc.CreateElement("Site_ID");
                    xSiteId.InnerText = site.SiteId.ToString();
                    xSite.AppendChild(xSiteId);

                    XmlElement xBandWidth = xDoc.CreateElement("Bandwidth");
                    xBandWidth.InnerText = site.BandWidth.ToString();
                    xSite.AppendChild(xBandWidth);

                    foreach (FrChannel channel in site.Channels)
                    {
                        XmlElement xChannel = xDoc.CreateElement("Channel");
                        xSite.AppendChild(xChannel);

                        XmlElement xChannelIndex = xDoc.CreateElement("Channel_Index");
                        xChannelIndex.InnerText = channel.ChannelIndex.ToString();
                        xChannel.AppendChild(xChannelIndex);

                        XmlElement xTxFreq = xDoc.CreateElement("Tx_Frequency");
                        xTxFreq.InnerText = channel.TxFreq.ToString();
                        xChannel.AppendChild(xTxFreq);

                        XmlElement xRxFreq = xDoc.CreateElement("Rx_Frequency");
                        xRxFreq.InnerText = channel.RxFreq.ToString();
                        xChannel.AppendChild(xRxFreq);

                        XmlElement xColorCode = xDoc.CreateElement("Digital_Color_Code");
                        xColorCode.InnerText = channel.ColorCode.ToString();
                        xChannel.AppendChild(xColorCode);

                        XmlElement xIsCc = xDoc.CreateElement("Control_Channel");
                        xIsCc.InnerText = channel.IsCc.ToString();
                        xChannel.AppendChild(xIsCc);
                    }
                }

                xmlStr = xDoc.OuterXml;
            }
            catch (Exception ex)
            {
                ErrLg.Write("Exception in frequency file ComposeXml :" + ex.ToString());
                Console.WriteLine("Exception in frequency file ComposeXml :" + ex.ToString());
            }

            return xmlStr;
        }
    }
}
