/*
 * Splits one string into fields and reads or writes them by index. String reads return an empty
 * string, and number reads return -1, when the index is out of range or the text does not parse.
 */
using System;

public class DotStringUtils
{
	private string[] _datas;
	
	public DotStringUtils (string data, params char[] separator)
	{
		if(data == null){
			// With a null input there are zero fields, so every read returns its fallback.
			_datas = new string[0];
		}else{
			_datas = data.Split(separator);
		}
	}
	
	public int getDataLength(){
		return _datas.Length;
	}
	
	public string getData(int index){
		if(index >= _datas.Length){
			return string.Empty;
		}
		if(index < 0){
			return string.Empty;
		}
		
		return _datas[index];
	}
	
	public int getData_int(int index){
		if(index >= _datas.Length){
			return -1;
		}
		if(index < 0){
			return -1;
		}
		
		int i = -1;
		// A field that really holds "-1" gives the same result as a missing field.
		if(!int.TryParse(_datas[index], out i)){
			i = -1;
		}
		return i;
	}
	
	public float getData_float(int index){
		if(index >= _datas.Length){
			return -1f;
		}
		if(index < 0){
			return -1f;
		}
		
		float f = -1f;
		if(!float.TryParse(_datas[index], out f)){
			f = -1f;
		}
		return f;
	}
	
	public void setData(int index, string data){
		if(index < 0){
			return;
		}
		// Grows the array to index+1 and copies the old fields in. Any gaps stay null. For
		// example, setData(4, x) on 2 fields leaves indexes 2 and 3 null, and getData then returns
		// null for them.
		if(index >= _datas.Length){
			string[] oldData = _datas;
			_datas = new string[index+1];
			for(int i=0, max=oldData.Length; i<max; ++i){
				_datas[i] = oldData[i];
			}
		}
		
		_datas[index] = data;
	}
}
