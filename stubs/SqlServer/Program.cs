// Stand-in for SQL Server, for the SQL Server connection set-up of OracleKutuphanem (mytype): a plain
// TDS login server, run under Mono as "mono SqlServer.exe port user password database". It listens on
// 127.0.0.1, answers PRELOGIN with no encryption, accepts a LOGIN7 whose user, password and database
// match (LOGINACK, ENVCHANGE, DONE), refuses any other with a login error, and answers every later
// request with DONE. It runs no SQL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    internal static class Program
    {
        private const byte Prelogin = 0x12, Login7 = 0x10, Yanit = 0x04;
        private static string kullanici, sifre, veritabani;

        private static void Main(string[] args)
        {
            kullanici = args[1];
            sifre = args[2];
            veritabani = args[3];
            TcpListener dinleyici = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            dinleyici.Start();
            Console.WriteLine("Dinleniyor: " + args[0]);
            while (true)
            {
                TcpClient istemci = dinleyici.AcceptTcpClient();
                new Thread(() => Konus(istemci)) { IsBackground = true }.Start();
            }
        }

        private static void Konus(TcpClient istemci)
        {
            using (istemci)
            {
                NetworkStream akis = istemci.GetStream();
                byte tur;
                byte[] ileti;
                while ((ileti = Oku(akis, out tur)) != null)
                {
                    if (tur == Prelogin)
                    {
                        Gonder(akis, OnGirisYaniti());
                    }
                    else if (tur == Login7)
                    {
                        Gonder(akis, GirisYaniti(ileti));
                    }
                    else
                    {
                        MemoryStream yanit = new MemoryStream();
                        Done(new BinaryWriter(yanit), 0);
                        Gonder(akis, yanit.ToArray());
                    }
                }
            }
        }

        // A TDS message is one or more packets: an 8-byte header (type, status, big-endian length,
        // SPID, packet id, window), the last one with the end-of-message bit of its status set.
        private static byte[] Oku(Stream akis, out byte tur)
        {
            MemoryStream ileti = new MemoryStream();
            byte[] baslik = new byte[8];
            tur = 0;
            do
            {
                if (!Doldur(akis, baslik))
                {
                    return null;
                }
                byte[] govde = new byte[(baslik[2] << 8 | baslik[3]) - 8];
                if (!Doldur(akis, govde))
                {
                    return null;
                }
                ileti.Write(govde, 0, govde.Length);
                tur = baslik[0];
            }
            while ((baslik[1] & 1) == 0);
            return ileti.ToArray();
        }

        private static bool Doldur(Stream akis, byte[] tampon)
        {
            try
            {
                for (int okunan = 0, n; okunan < tampon.Length; okunan += n)
                {
                    if ((n = akis.Read(tampon, okunan, tampon.Length - okunan)) == 0)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static void Gonder(Stream akis, byte[] govde)
        {
            int uzunluk = govde.Length + 8;
            byte[] paket = new byte[uzunluk];
            paket[0] = Yanit;
            paket[1] = 1;
            paket[2] = (byte)(uzunluk >> 8);
            paket[3] = (byte)uzunluk;
            paket[6] = 1;
            govde.CopyTo(paket, 8);
            akis.Write(paket, 0, paket.Length);
        }

        // Options VERSION, ENCRYPTION, INSTOPT and MARS (token, offset, length), the terminator, then
        // their data: version 11.0, encryption not supported, the instance matches, no MARS.
        private static byte[] OnGirisYaniti()
        {
            return new byte[]
            {
                0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
                11, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00
            };
        }

        private static byte[] GirisYaniti(byte[] giris)
        {
            MemoryStream yanit = new MemoryStream();
            BinaryWriter yazici = new BinaryWriter(yanit);
            string ad = Metin(giris, 40);
            if (ad == kullanici && Sifre(giris) == sifre && Metin(giris, 68) == veritabani)
            {
                byte[] vt = Encoding.Unicode.GetBytes(veritabani);
                yazici.Write((byte)0xE3);
                yazici.Write((ushort)(3 + vt.Length));
                yazici.Write((byte)1);
                yazici.Write((byte)veritabani.Length);
                yazici.Write(vt);
                yazici.Write((byte)0);

                byte[] program = Encoding.Unicode.GetBytes("SqlServer");
                yazici.Write((byte)0xAD);
                yazici.Write((ushort)(10 + program.Length));
                yazici.Write((byte)1);
                yazici.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                yazici.Write((byte)(program.Length / 2));
                yazici.Write(program);
                yazici.Write(new byte[] { 11, 0, 0, 0 });
                Done(yazici, 0);
            }
            else
            {
                byte[] mesaj = Encoding.Unicode.GetBytes("Login failed for user '" + ad + "'.");
                yazici.Write((byte)0xAA);
                yazici.Write((ushort)(14 + mesaj.Length));
                yazici.Write(18456);
                yazici.Write((byte)1);
                yazici.Write((byte)14);
                yazici.Write((ushort)(mesaj.Length / 2));
                yazici.Write(mesaj);
                yazici.Write((byte)0);
                yazici.Write((byte)0);
                yazici.Write(1);
                Done(yazici, 2);
            }
            return yanit.ToArray();
        }

        private static void Done(BinaryWriter yazici, ushort durum)
        {
            yazici.Write((byte)0xFD);
            yazici.Write(durum);
            yazici.Write((ushort)0);
            yazici.Write(0L);
        }

        // LOGIN7 keeps each text as an offset and a length in characters (UCS-2) at a fixed place.
        private static string Metin(byte[] giris, int yer)
        {
            return Encoding.Unicode.GetString(giris, BitConverter.ToUInt16(giris, yer), BitConverter.ToUInt16(giris, yer + 2) * 2);
        }

        // The client swaps the nibbles of each password byte and XORs it with 0xA5.
        private static string Sifre(byte[] giris)
        {
            byte[] sifreBaytlari = new byte[BitConverter.ToUInt16(giris, 46) * 2];
            for (int i = 0; i < sifreBaytlari.Length; i++)
            {
                int b = giris[BitConverter.ToUInt16(giris, 44) + i] ^ 0xA5;
                sifreBaytlari[i] = (byte)((b >> 4) | ((b & 0x0F) << 4));
            }
            return Encoding.Unicode.GetString(sifreBaytlari);
        }
    }
}
