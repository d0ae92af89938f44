/*
 * Rebuilds an order list UI from node.orders: it clears content, then clones orderD for each order
 * and fills in its date, id, status and total. For each order it waits on node.getOrderDetail and
 * adds one orderProduct row per item in node.orderDetail. The loading panel shows while this runs,
 * and a childless product clone is added as a footer. createOrderDetailsF is the entry point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class orderDetail : MonoBehaviour
{
    public GameObject orderD;
    public GameObject content;
    public connectNode node;
    public GameObject orderProduct;
    public GameObject loadBack;
    public void createOrderDetailsF()
    {
        Debug.Log("createOrderDetailsF");
        // Stopping by name first means a repeat call abandons a rebuild in progress, so two runs
        // never interleave rows into content.
        StopCoroutine("createOrderDetails");
        StartCoroutine("createOrderDetails");

    }
    public IEnumerator createOrderDetails()
    {
        foreach (Transform n in content.transform)
        {
            Destroy(n.gameObject);
        }
        // With no order list the coroutine ends after clearing, before the loading panel is shown.
        if (node.orders == null || !node.orders.HasField("order"))
        {
            yield break;
        }
        loadBack.SetActive(true);
        content.SetActive(false);
        for (int i = 0; i < node.orders.GetField("order").Count; i++)
        {
            GameObject temp_order = Instantiate(orderD, new Vector3(0, 0, 0), Quaternion.identity);
            // The clone stays hidden until its item rows and total are placed, so a half-filled
            // order never appears.
            temp_order.SetActive(false);
            temp_order.transform.parent = content.transform;
            temp_order.transform.localScale = new Vector3(1, 1, 1);
            temp_order.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
            temp_order.name = "orderD" + (i + 1);

            System.DateTime time = System.Convert.ToDateTime(node.orders.GetField("order")[i].GetField("created_at").str);
            temp_order.transform.Find("orderInfo/day").GetComponent<Text>().text = time.ToString("dd");
            temp_order.transform.Find("orderInfo/month").GetComponent<Text>().text = time.ToString("MMM").ToUpper();
            temp_order.transform.Find("orderInfo/time").GetComponent<Text>().text = time.ToString("HH:mm");
            // Shows characters 18 to 23 of _id; for a 24-character id that is its last six.
            temp_order.transform.Find("orderInfo/orderID").GetComponent<Text>().text = "ORDER: #" + node.orders.GetField("order")[i].GetField("_id").str.Substring(18,6);
            temp_order.transform.Find("orderInfo/orderStatus").GetComponent<Text>().text = node.orders.GetField("order")[i].GetField("status").str;
            temp_order.transform.Find("total/price").GetComponent<Text>().text = "$" + node.orders.GetField("order")[i].GetField("total_amount").n;
            // node.orderDetail is read right after this wait, so the item rows come from whatever
            // that call leaves there.
            yield return StartCoroutine(node.getOrderDetail(node.orders.GetField("order")[i].GetField("_id").str));
            if (node.orderDetail != null && node.orderDetail.HasField("items"))
            {
                for (int k = 0; k < node.orderDetail.GetField("items").Count; k++)
                {
                    GameObject product = Instantiate(orderProduct, new Vector3(0, 0, 0), Quaternion.identity);
                    product.transform.parent = temp_order.transform;
                    product.transform.localScale = new Vector3(1, 1, 1);
                    product.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
                    product.transform.Find("title").GetComponent<Text>().text = node.orderDetail.GetField("items")[k].GetField("name").str;
                    product.transform.Find("content").GetComponent<Text>().text = node.orderDetail.GetField("items")[k].GetField("description").str;
                    product.transform.Find("qty").GetComponent<Text>().text = "Qty " + node.orderDetail.GetField("items")[k].GetField("quantity").n;
                    product.transform.Find("price").GetComponent<Text>().text = "$" + node.orderDetail.GetField("items")[k].GetField("sub_total_amount").n;
                }
            }
            // An index of childCount moves total after every product row just added; with
            // orderInfo, total and two products, total becomes last.
            temp_order.transform.Find("total").SetSiblingIndex(temp_order.transform.childCount);
            temp_order.SetActive(true);
        }
        // The footer is a product clone with its children destroyed, leaving an empty row at the
        // end of the list.
        GameObject foot = Instantiate(orderProduct, new Vector3(0, 0, 0), Quaternion.identity);
        foreach (Transform n in foot.transform)
        {
            Destroy(n.gameObject);
        }
        foot.transform.parent = content.transform;
        content.SetActive(true);
        loadBack.SetActive(false);
        
    }
}
