using System.Collections.Generic;
using System.Text;

public class Util {
	/// <summary>
	/// The cells of one CSV line. A quoted cell may hold commas, and "" in it stands for a quote.
	/// </summary>
	public static string[] SplitCsvLine(string line){
		List<string> cells=new List<string>();
		StringBuilder cell=new StringBuilder();
		bool quoted=false;
		for(int i=0;i<line.Length;i++){
			char c=line[i];
			if(quoted){
				if(c!='"'){
					cell.Append(c);
				}else if(i+1<line.Length && line[i+1]=='"'){
					cell.Append('"');
					i++;
				}else{
					quoted=false;
				}
			}else if(c=='"'){
				quoted=true;
			}else if(c==','){
				cells.Add(cell.ToString());
				cell.Length=0;
			}else{
				cell.Append(c);
			}
		}
		cells.Add(cell.ToString());
		return cells.ToArray();
	}
}
