/*
 * Converts an HTML fragment into Unity rich text. It strips known inline styles and formatting
 * tags, decodes entities and escape sequences, and turns list items, line breaks and paragraph
 * ends into newlines. Spans with a font-size or an rgb color become size and color tags. Decoding
 * runs before tag matching, so escaped markup turns into real tags first, and the span pass runs
 * before the generic stripping that would remove the spans it reads. changeHtml2 applies only the
 * unescape step.
 */
using RestSharp.Contrib;
using UnityEngine;
using System.Text.RegularExpressions;

public class HtmlParse : MonoBehaviour
{   
    public string changeHtml(string html)
    {
      
        // These patterns match backslash-escaped quotes, because they run before Regex.Unescape
        // turns such quotes into plain ones.
        html = html.Replace(" style=\\\"font-family:Trebuchet MS,Helvetica,sans-serif\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-family:Tahoma,Geneva,sans-serif\\\"", string.Empty);

        html = html.Replace(" style=\\\"font-size:16px\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:14px\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:12px\\\"", string.Empty);
        html = html.Replace(" style=\\\"font-size:20px\\\"", string.Empty);

        html = html.Replace("//r", "/r");
        html = html.Replace("//n", " /n");
        html = html.Replace("\\/n", " /n");

        // &amp; is decoded before &lt; and &gt;, so "&amp;lt;" ends up as "<" rather than as the
        // text "&lt;".
        html = html.Replace("&quot;", "\"").Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&#39;", "'");
        html = html.Replace("&nbsp;", " ");
        
        //unicode icon 인코딩 헌오 문제 해결
       html = Regex.Unescape(html);

 
        // li 인식
        html = html.Replace("<li>", "\n- ");
        html = html.Replace("<ol>", string.Empty);
        html = html.Replace("</ol>", string.Empty);
        html = html.Replace("</li>", string.Empty);
        
        // <br>인식
        html = html.Replace("<br></p>", "\n");
        html = html.Replace("<br />", "\n");
        html = html.Replace("<b>", string.Empty);
        html = html.Replace("</b>", string.Empty);
        html = html.Replace("<br>", "\n");
 
        // 소제목 인식
        html = new Regex("<h.>").Replace(html, string.Empty);
        html = new Regex("</h.>").Replace(html, string.Empty);
        html = html.Replace("<span style = \"color-size:20px\">", string.Empty);
        html = html.Replace("<span style = \"color-size:14px\">", string.Empty);
        
        html = html.Replace("\"#000000\"", "#000000");

        // HtmlDecode handles any entities the fixed replacements above did not cover.
        html = HttpUtility.HtmlDecode(html);
        // p태그 인식
        html = html.Replace("</p>", "\n");
        html = html.Replace("<strong>", string.Empty);
        html = html.Replace("</strong>", string.Empty);
       
        // Each chunk ends where a span closes, and that chunk's opening span decides its wrapping.
        // A chunk with both styles gets size outside color, so the closing tags below nest
        // correctly.
        string[] all = Regex.Split(html, "</span>");
        html = string.Empty; 


        //span 처리
        foreach( string s in all ){ 
               if(s.Contains("<span style=\"font-size:")){  
                 string[] div = Regex.Split(s, "style=\"font-size:"); 

                 // div[1] is the text after the style prefix, so splitting it on "px" leaves the
                 // number first; float.Parse throws if that text is not numeric.
                 string[] div2= Regex.Split(div[1], "px");

                 // The pixel value, rounded, is offset by 14 before it becomes a rich-text size;
                 // for example "font-size:4px;" becomes <size=18> and "font-size:12.5px" <size=26>.
                 html += "<size=" + (Mathf.RoundToInt(float.Parse(div2[0]))+14) +">"; 
               }
               if(s.Contains("color: rgb(")){
            
                 string[] div = Regex.Split(s, "color: rgb"); 
                 div[1] = div[1].Replace("(", string.Empty)
                 .Replace(")", string.Empty)
                 .Replace(" ", string.Empty);

                 string[] div2= Regex.Split(div[1], ";");
                 string[] div3 = Regex.Split(div2[0], ",");

                 // A trace: "color: rgb(255, 0, 0);" becomes "255,0,0;" after stripping, then
                 // "255,0,0", which gives Color(1,0,0) and "<color=#FF0000>".
                 Color color = new Color((float.Parse(div3[0])/255), 
                 (float.Parse(div3[1])/255), 
                 (float.Parse(div3[2])/255), 1f);

               html += "<color=#"+ColorUtility.ToHtmlStringRGB(color)+">";

               }
               html += s; 
               if(s.Contains("color: rgb(")){
                html += "</color>";
               
               }
               if(s.Contains("<span style=\"font-size:")){
                 html += "</size>";
               }

           } 
           
           // This strips tags starting with p, a or u, such as paragraphs, links and lists.
           html =new Regex("<[pau].*?>").Replace(html, string.Empty);
           html = new Regex("</[pau].*?>").Replace(html, string.Empty);
           
           // The second-letter class leaves the inserted "<size=" tags intact, since "i" is not in
           // it, while "<span", "<strong" and table tags go.
           html =new Regex("<[sth][parht].*?>").Replace(html, string.Empty);
           html =  new Regex("</[sth][parht].*?>").Replace(html, string.Empty);

           html =new Regex("<[du][il].*?>").Replace(html, string.Empty);
           html =  new Regex("</[du][il].*?>").Replace(html, string.Empty);
           
           // This turns "<font color=" into "<color=" before the general rename below.
           html = html.Replace("font color", "color");
            // Only font tags become color tags; "font" in the text stays.
            html = new Regex("(</?)font").Replace(html, "$1color");
            
            return html;
    }
    public string changeHtml2(string html)
    {
        //unicode icon 인코딩 헌오 문제 해결
        html = Regex.Unescape(html);
     
        return html;
    }
}
