/*
 * Holds one ranking entry as public fields; the parameterless constructor lets XmlSerializer
 * create it when reading.
 */
using System;
using System.Xml.Serialization;

namespace SELSALOR
{
    public class Scoredata : IComparable
    {
        
            
        public Scoredata()
        {
        }

        public Scoredata(ulong sco, string gtag, string inf,string id,int ver)
        {
            score = sco;
            gamertag = gtag;
            info = inf;
            pcID = id;
            gameVersion = ver;
        }

        /// <summary>
        /// Compares other against this, so sorting puts higher scores first: 900 ranks before 500.
        /// A non-Scoredata argument throws on the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            Scoredata other = (Scoredata)obj;
 
            return other.score.CompareTo(this.score); //スコアの高い順に並び替え
        
        }
        
        public ulong score; 
        public string gamertag;
        public string info;
        public string pcID; 
        public int gameVersion;

    }
		
	
}
